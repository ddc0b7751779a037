/// <summary>
/// A baseclass for all time thief AI states.
/// </summary>
public abstract class BaseTimeThiefState : BaseAIState {
    #region Properties

    /// <summary>
    /// The AI Data that the state belongs to.
    /// </summary>
    protected TimeThiefAIData Data;

    /// <summary>
    /// Gets the minimum time for update.
    /// </summary>
    /// <value>The minimum time for update.</value>
    protected override float MinimumTimeForUpdate {
        get {
            // The thief re-evaluates every 0.25–0.33 seconds.
            return 0.25f;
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
    #endregion

    #region Public methods

    /// <summary>
    /// Gets the next state, which always returns the empty string. Time based updates can't define state transitions, as it requires more knowledge.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        return string.Empty;
    }
    #endregion
}
