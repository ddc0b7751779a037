using UnityEngine;

/// <summary>
/// NPCHero Is searching for a Stone
/// </summary>
public class NPCHeroSearchStoneState : BaseNPCHeroState {

    #region Private fields

    /// <summary>
    /// Neither field is read or written in the code of this state.
    /// </summary>
    private Vector3 _wanderTarget;
    private Vector3 _centerPos;

    #endregion

    #region Public static fields

    /// <summary>
    /// The name of the state.
    /// </summary>
    public static readonly string StateName = "NPCHeroSearchStoneState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="NPCHeroSearchStoneState"/> class.
    /// </summary>
    /// <param name="data">The AI Data that the state belongs to.</param>
    public NPCHeroSearchStoneState(TT_NPCHeroData data) {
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
            return 1.0f;
        }
    }
    #endregion

    #region Public methods

    /// <summary>
    /// When the state is entered, the default speed should be in force.
    /// </summary>
    public override void OnStateEnter() {
        Data.WantedSpeed = 2f;
    }

    /// <summary>
    /// When exitting the state, the movement should stop, hence the WantedSpeed being assigned 0.
    /// </summary>
    public override void OnStateExit() {
        Data.WantedSpeed = 0;
    }

    /// <summary>
    /// When the state has a stone, it should transition back to idle.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        // One stone is enough to move on.
        if (Data.StoneCount > 0) {
            return NPCIdleState.StateName;
        }
        return base.GetNextState();
    }

    /// <summary>
    /// Update what determines how the state looks for nearby stones, then falling back on the closest avatar.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        // Walking onto a stone is what raises StoneCount; this state only steers.
        var closestStone = TT_DistanceChecker.ScanForClosestTarget<TT_Stone>(Data.Transform, TT_NPCHeroData.SearchRadius);
        if (closestStone != null) {
            Data.CurrentTarget.SetTarget(closestStone.transform.position);
        } else {
            var closestThief = TT_DistanceChecker.ScanForClosestTarget<TT_Avatar>(Data.Transform);
            Data.CurrentTarget.SetTarget(closestThief.transform.position);
        }
    }
    #endregion
}
