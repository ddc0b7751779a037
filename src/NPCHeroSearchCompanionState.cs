/// <summary>
/// State for the statue when it's searching for companions to attack.
/// </summary>
public class NPCHeroSearchCompanionState : BaseNPCHeroState {

    #region Public static fields

    /// <summary>
    /// The name of the state
    /// </summary>
    public static readonly string StateName = "NPCHeroSearchCompanionState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="NPCHeroSearchCompanionState"/> class.
    /// </summary>
    /// <param name="data">The AI Data that the state belongs to.</param>
    public NPCHeroSearchCompanionState(TT_NPCHeroData data) {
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
            return 0.50f;
        }
    }

    /// <summary>
    /// Gets the maximum time for update.
    /// </summary>
    /// <value>The maximum time for update.</value>
    protected override float MaximumTimeForUpdate {
        get {
            return 1.00f;
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// When the state is entered, the wanted speed is updated.
    /// </summary>
    public override void OnStateEnter() {
        // The walking speed while searching; the search stone state uses the same value.
        Data.WantedSpeed = 2f;
    }

    /// <summary>
    /// When it's no longer following companions, it should stop moving, therefore the wanted speed is 0.
    /// </summary>
    public override void OnStateExit() {
        Data.WantedSpeed = 0;
    }

    /// <summary>
    /// If a target to attack has been found, it should transition to attacking
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        if (Data.AttackTarget != null) {
            return NPCHeroAttackState.StateName;
        }

        return base.GetNextState();
    }

    /// <summary>
    /// Update the states behaviour, which in this case looks for companions, and otherwise the closest avatar.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        // Companions that are stunned or taken down are skipped, so a stunned one is never hit
        // again.
        var closestCompanion = TT_DistanceChecker.ScanForClosestTarget<TT_Companion>(Data.Transform, TT_NPCHeroData.SearchRadius, t => !t.TakenDown && !t.IsStunned);
        if (closestCompanion != null) {
            Data.CurrentTarget.SetTarget(closestCompanion.transform.position);
            // Outside AttackRange the hero only walks closer; the attack starts on the next check.
            if (TT_DistanceChecker.TargetInRange(Data.Transform, closestCompanion.transform, TT_NPCHeroData.AttackRange)) {
                Data.AttackTarget = closestCompanion;
            }
        } else {
            // With no companion nearby, it walks toward the nearest avatar.
            var closestThief = TT_DistanceChecker.ScanForClosestTarget<TT_Avatar>(Data.Transform);
            Data.CurrentTarget.SetTarget(closestThief.transform.position);
        }
    }
    #endregion
}
