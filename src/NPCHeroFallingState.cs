/// <summary>
/// State for the statue suffering a bad landing.
/// </summary>
public class NPCHeroFallingState : BaseNPCHeroState {
    #region Private fields

    /// <summary>
    /// Not reset on enter, so once past 2 s a later fall ends on the first update.
    /// </summary>
    private float _timePassed;
    private readonly float _fallAnimationTime = 2.0f;

    #endregion

    #region Public static fields

    /// <summary>
    /// The name of the state.
    /// </summary>
    public static readonly string StateName = "NPCHeroFallingState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="NPCHeroFallingState"/> class.
    /// </summary>
    /// <param name="data">The AI Data that the state belongs to.</param>
    public NPCHeroFallingState(TT_NPCHeroData data) {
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
            // Equal bounds of 2 s put one update at the end of the fall.
            return _fallAnimationTime;
        }
    }

    /// <summary>
    /// Gets the maximum time for update.
    /// </summary>
    /// <value>The maximum time for update.</value>
    protected override float MaximumTimeForUpdate {
        get {
            return _fallAnimationTime;
        }
    }
    #endregion

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// Disables movements on state enter.
    /// </summary>
    public override void OnStateEnter() {
        Data.IsFalling = true;
        Data.CurrentTarget.CancelTarget();
        Data.WantedSpeed = 0;
    }

    /// <summary>
    /// Gets the next state, which always transitions back to idle
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        if (!Data.IsFalling) {
            return NPCIdleState.StateName;
        }
        return string.Empty;
    }

    /// <summary>
    /// Update what marks a state as "not falling" anymore.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        _timePassed += deltaTime;
        // Strictly greater than, so the fall only ends once the time is over 2 s.
        if (_timePassed > _fallAnimationTime) {
            Data.IsFalling = false;
        }
    }
    #endregion
}
