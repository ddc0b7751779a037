/// <summary>
/// Animation controller for the time thief.
/// </summary>
public class TT_TimeThiefAnimationController : TT_BaseAnimationController {

    #region Private fields

    /// <summary>
    /// Must match the bool parameter in the thief's Animator controller.
    /// </summary>
    private static readonly string MovementAnimationKey = "Run";
    private static readonly string HitKey = "Hit";

    #endregion

    #region Public methods

    /// <summary>
    /// Set the animator to be moving, or not moving.
    /// </summary>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public void SetMovement(bool value) {
        animator.SetBool(MovementAnimationKey, value);
    }

    /// <summary>
    /// Do the hit animation
    /// </summary>
    public void DoHit() {
        // Uses its own "Hit" key, which matches the base SetHit trigger.
        animator.SetTrigger(HitKey);
    }

    #endregion
}
