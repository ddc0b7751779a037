/// <summary>
/// The state for when a companion is being stunned.
/// </summary>
public class TT_CompanionStunnedState : TT_BaseCompanionState {

    #region Private fields
    private float _time = 0;
    /// <summary>
    /// Counted down in state updates, which come every 0.15–0.2 s, so the real stun is somewhat
    /// longer than 5 s.
    /// </summary>
    private static readonly float StunnedTime = 5.0f;
    #endregion

    #region Public static fields

    /// <summary>
    /// The states name.
    /// </summary>
    public static readonly string StateName = "TT_CompanionStunnedState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TT_CompanionStunnedState"/> class.
    /// </summary>
    /// <param name="data">The AI Data the state belongs to.</param>
    public TT_CompanionStunnedState(TT_CompanionAIData data) {
        Data = data;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the name of the state.
    /// </summary>
    /// <value>The name.</value>
    public override string Name {
        get {
            return StateName;
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Gets the next state, which is returning back to the last active state.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        // After the stun, the state goes back to searching or following depending on whether the
        // thief is present, not to the earlier state.
        if (_time <= 0) {
            if (Data.TimeThief == null) {
                return TT_CompanionSearchingThiefState.StateName;
            } else {
                return TT_CompanionFollowingThiefState.StateName;
            }
        }
        return base.GetNextState();
    }
    #endregion

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// When the state is activated, start an internal timer, and play the corresponding animation.
    /// </summary>
    public override void OnStateEnter() {
        _time = StunnedTime;
        Data.WantedSpeed = 0;
        Data.AnimationController.SetElectricalBreakDown(true);
    }

    /// <summary>
    /// When exiting the state, give back control of the animator.
    /// </summary>
    public override void OnStateExit() {
        Data.AnimationController.SetElectricalBreakDown(false);
    }

    /// <summary>
    /// Update the time on the internal timer.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        _time -= deltaTime;
    }
    #endregion
}
