/// <summary>
/// Base class for all states related to statue heroes.
/// </summary>
public abstract class BaseNPCHeroState : BaseAIState {
    #region Properties

    /// <summary>
    /// The AI Data that the state belongs to.
    /// </summary>
    protected TT_NPCHeroData Data;

    /// <summary>
    /// Gets the minimum time for update.
    /// </summary>
    /// <value>The minimum time for update.</value>
    protected override float MinimumTimeForUpdate {
        get {
            // Statue heroes re-evaluate every 0.25–0.33 seconds.
            return 0.250f;
        }
    }

    /// <summary>
    /// Gets the maximum time for update.
    /// </summary>
    /// <value>The maximum time for update.</value>
    protected override float MaximumTimeForUpdate {
        get {
            return 0.33f;
        }
    }

    /// <summary>
    /// Gets the next state, which here always returns an empty string.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        return string.Empty;
    }

    #endregion
}
