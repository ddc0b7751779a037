/// <summary>
/// Base class for all states related to companion
/// </summary>
public abstract class TT_BaseCompanionState : BaseAIState {

    #region Properties

    /// <summary>
    /// The AI data the state belongs to.
    /// Since each class is state itself, all classes get a reference to the state machine userdata.
    /// </summary>
    protected TT_CompanionAIData Data;

    /// <summary>
    /// Gets the minimum time for update.
    /// </summary>
    /// <value>The minimum time for update.</value>
    protected override float MinimumTimeForUpdate {
        get {
            // Companions re-evaluate every 0.15–0.2 seconds, quicker than the thief's or heroes'
            // states.
            return 0.15f;
        }
    }

    /// <summary>
    /// Gets the maximum time for update.
    /// </summary>
    /// <value>The maximum time for update.</value>
    protected override float MaximumTimeForUpdate {
        get {
            return 0.20f;
        }
    }

    /// <summary>
    /// Each state has to decide what the next state should be.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        // The empty string means stay in the current state.
        return string.Empty;
    }

    #endregion
}
