using System.Linq;

/// <summary>
/// The State for when the companion is following the time thief.
/// </summary>
public class TT_CompanionFollowingThiefState : TT_BaseCompanionState {

    #region Private static fields.

    /// <summary>
    /// The speed at the link distance; speed scales with the distance to the thief.
    /// </summary>
    private static readonly float MaxChasingSpeed = 15.0f;

    #endregion

    #region Public static fields

    /// <summary>
    /// The name of the state.
    /// </summary>
    public static readonly string StateName = "CompanionFollowingThiefState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TT_CompanionFollowingThiefState"/> class.
    /// </summary>
    /// <param name="data">The AI data the state belongs to.</param>
    public TT_CompanionFollowingThiefState(TT_CompanionAIData data) {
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
    /// Get the next state. Decides if it has lost the thief, if it should start searching for a target, or if it should shoot a hero.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        if (Data.TimeThief == null) {
            return TT_CompanionSearchingThiefState.StateName;
        }
        // Needs both an aim target and the refire delay to have passed since the last shot.
        if (Data.CurrentAimTarget.HasTarget &&
            (TT_Time.ScaledTime - Data.TimeLastFire > TT_CompanionAIData.TimeToFireAgain)) {

            return TT_CompanionAimingState.StateName;
        }

        return base.GetNextState();
    }

    #endregion

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// Cancel current tasks for shooting, and starts following again.
    /// </summary>
    public override void OnStateEnter() {
        // Cancels the previous aim target so the next scan chooses a new hero.
        Data.CurrentAimTarget.CancelTarget();
        Data.WantedSpeed = 0;
    }

    /// <summary>
    /// Sets the wanted speed to 0, so no movement active.
    /// </summary>
    public override void OnStateExit() {
        Data.WantedSpeed = 0;
    }

    /// <summary>
    /// Update that checks for nearby heroes, and also updates the following target to the current time thief position.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        // Heroes already targeted are skipped, so two companions do not pick the same hero.
        var closestHero = TT_DistanceChecker.ScanForClosestTarget<TT_Hero>(Data.Transform, TT_CompanionAIData.StartAimingRadius, t => !t.IsFrozen && !t.IsTargeted);
        if (closestHero != null && !closestHero.IsTargeted) {
            Data.CurrentAimTarget.SetTarget(closestHero.transform.position);
            // Reserving marks the hero as targeted so other companions skip it.
            closestHero.ReserveTarget();
        }

        if (Data.TimeThief != null) {
            Data.CurrentFollowTarget.SetTarget(Data.TimeThief.transform.position);
            var distanceToThief = (Data.TimeThief.transform.position - Data.Transform.position).magnitude;
            // Speed grows with distance: at half of MaximumLinkDistance the companion moves at
            // 7.5, and past it faster than 15.
            Data.WantedSpeed = MaxChasingSpeed * distanceToThief / TT_CompanionAIData.MaximumLinkDistance;
        }
    }
    #endregion
}
