using System.Linq;

/// <summary>
/// The state for when the time thief should be chasing the hero, to get within hitting range.
/// </summary>
public class TimeThiefChasingState : BaseTimeThiefState {

    #region Private static fields

    /// <summary>
    /// Heroes within this distance are hit.
    /// </summary>
    private static readonly float TargetHitRange = 0.5f;

    private static readonly float ChasingSpeed = 2.5f;

    #endregion

    #region Public static fields

    /// <summary>
    /// The name of the state.
    /// </summary>
    public static readonly string StateName = "TimeThiefChasingState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TimeThiefChasingState"/> class.
    /// </summary>
    /// <param name="data">The AI data the state belongs to.</param>
    public TimeThiefChasingState(TimeThiefAIData data) {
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
    /// Gets the name of the next state. It does this on being able to hit, or having lost target.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        if (Data.CurrentHitTarget != null) {
            return TimeThiefHitState.StateName;
        }

        if (!Data.CurrentTarget.HasTarget) {
            return TimeThiefWaitingState.StateName;
        }

        return base.GetNextState();
    }
    #endregion

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// Sets the wanted speed to the chasing speed.
    /// </summary>
    public override void OnStateEnter() {
        Data.WantedSpeed = ChasingSpeed;
    }

    /// <summary>
    /// Sets the wanted speed to 0.
    /// </summary>
    public override void OnStateExit() {
        Data.WantedSpeed = 0;
    }

    /// <summary>
    /// The update which updates how far to close in, but also when to hit.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        // The thief waits whenever any companion is outside MinimumLinkDistance, so companions are
        // never left behind.
        if (Data.Companions.Count > 0) {
            var useFullSpeed = true;
            foreach (var item in Data.Companions) {
                if (!TT_DistanceChecker.TargetInRange(Data.Transform, item.transform, TT_CompanionAIData.MinimumLinkDistance)) {
                    useFullSpeed = false;
                    break;
                }
            }
            Data.WantedSpeed = useFullSpeed ? ChasingSpeed : 0;
        }

        var closestHero = TT_DistanceChecker.ScanForClosestTarget<TT_Hero>(Data.Transform, TargetHitRange, t => !t.IsFrozen);
        // Heroes in a companion's aiming zone are skipped by the thief.
        if (closestHero != null && !closestHero.IsTargeted) {
            Data.CurrentHitTarget = closestHero;
        }
        // Reaching the chase point within 0.3 ends the chase and sends the thief back to waiting.
        if (TT_DistanceChecker.TargetInRange(Data.Transform, Data.CurrentTarget.Position, 0.3f)) {
            Data.CurrentTarget.CancelTarget();
        }
    }
    #endregion
}
