/// <summary>
/// State for the statue being frozen in time.
/// </summary>
public class NPCHeroFrozenState : BaseNPCHeroState {

    #region Public static fields

    /// <summary>
    /// The name of the state.
    /// </summary>
    public static readonly string StateName = "NPCHeroFrozenState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="NPCHeroFrozenState"/> class.
    /// </summary>
    /// <param name="data">The AI Data that the state belongs to.</param>
    public NPCHeroFrozenState(TT_NPCHeroData data) {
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

    /// <summary>
    /// Gets the minimum time for update.
    /// </summary>
    /// <value>The minimum time for update.</value>
    protected override float MinimumTimeForUpdate {
        get {
            // With float.MaxValue the state never updates on its own; leaving it must come from
            // outside.
            return float.MaxValue;
        }
    }

    /// <summary>
    /// Gets the maximum time for update.
    /// </summary>
    /// <value>The maximum time for update.</value>
    protected override float MaximumTimeForUpdate {
        get {
            return float.MaxValue;
        }
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Get the next state. Since there is no time based state transitions for the state, an empty string is always returned.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        // No exit of its own; a caller has to change the state.
        return string.Empty;
    }
    #endregion

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// When entering the state, the animation gets paused and movement gets cancelled.
    /// </summary>
    public override void OnStateEnter() {
        // Speed zero freezes the pose; OnStateExit sets 1, not the timescale value.
        Data.Animator.speed = 0f;
        Data.WantedSpeed = 0f;
    }

    /// <summary>
    /// When exiting the state, resume the animation.
    /// </summary>
    public override void OnStateExit() {
        // Resets to normal speed and ignores any timescale set through TT_BaseAnimationController.
        Data.Animator.speed = 1f;
    }
    #endregion
}
