/// <summary>
/// State for the statue being in idle.
/// </summary>
public class NPCIdleState : BaseNPCHeroState {

    #region Public static fields

    /// <summary>
    /// The name of the state.
    /// </summary>
    public static readonly string StateName = "NPCIdleState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="NPCIdleState"/> class.
    /// </summary>
    /// <param name="data">The AI Data that the state belongs to.</param>
    public NPCIdleState(TT_NPCHeroData data) {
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
            // Zero delay moves on to the next state immediately.
            return 0f;
        }
    }

    /// <summary>
    /// Gets the maximum time for update.
    /// </summary>
    /// <value>The maximum time for update.</value>
    protected override float MaximumTimeForUpdate {
        get {
            return 0f;
        }
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Gets the next state, where it returns the state to search for stones first if it hasn't found any, otherwise
    /// companions.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        // No stones means search; otherwise hunt companions.
        if (Data.StoneCount == 0) {
            return NPCHeroSearchStoneState.StateName;
        }

        return NPCHeroSearchCompanionState.StateName;
    }
    #endregion
}
