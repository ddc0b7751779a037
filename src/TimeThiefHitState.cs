/// <summary>
/// State which the time thief has to go into when it wants to hit the hero.
/// </summary>
public class TimeThiefHitState : BaseTimeThiefState {

    #region Public static fields

    /// <summary>
    /// The states name.
    /// </summary>
    public static readonly string StateName = "TimeThiefHitState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TimeThiefHitState"/> class.
    /// </summary>
    /// <param name="data">The AI Data the state belongs to.</param>
    public TimeThiefHitState(TimeThiefAIData data) {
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

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// Update that does the hitting, and clears the hit target. Transition in this case goes on a timer to wait for next hit.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        // Runs once: the hit target is cleared right after, and GetNextState then picks the
        // timeout.
        Data.Transform.LookAt(Data.CurrentHitTarget.transform);
        Data.AnimationController.DoHit();
        Data.CurrentHitTarget.GetHit(Data.Transform);

        // Clearing it is what triggers the switch to the timeout.
        Data.CurrentHitTarget = null;
    }

    /// <summary>
    /// Gets the name of the next state. Once the hit is done, it goes into a time out.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        if (Data.CurrentHitTarget == null) {
            return TimeThiefTimeOutState.StateName;
        }

        return base.GetNextState();
    }
    #endregion
}
