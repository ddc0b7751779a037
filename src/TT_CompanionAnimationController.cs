/// <summary>
/// Animation controller for companions.
/// </summary>
public class TT_CompanionAnimationController : TT_BaseAnimationController {

    #region Private fields

    /// <summary>
    /// A bool parameter rather than a trigger, so the breakdown pose holds until it is set back to
    /// false.
    /// </summary>
    private static readonly string ElectricalBreakdownAnimationKey = "ElectricalBreakdown";

    #endregion

    #region Public methods

    /// <summary>
    /// Set the animator to show, or stop showing, an electrical breakdown.
    /// </summary>
    /// <param name="value">if set to <c>true</c> the breakdown is shown.</param>
    public void SetElectricalBreakDown(bool value) {
        animator.SetBool(ElectricalBreakdownAnimationKey, value);
    }

    #endregion
}
