/// <summary>
/// Timeout to not hit too often.
/// </summary>
public class TimeThiefTimeOutState : BaseTimeThiefState {

    #region Private static fields.
    /// <summary>
    /// Seconds between hits.
    /// </summary>
    private static float _waitTime = 1.5f;

    #endregion

    #region Public static fields

    /// <summary>
    /// The state's name.
    /// </summary>
    public static readonly string StateName = "TimeThiefTimeOutState";
    #endregion

    #region Private fields

    /// <summary>
    /// How much time this state has existed.
    /// </summary>
    private float _timeGoneBy = 0;
    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TimeThiefTimeOutState"/> class.
    /// </summary>
    /// <param name="data">The AI data the state belongs to.</param>
    public TimeThiefTimeOutState(TimeThiefAIData data) {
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
    /// Gets the next state, which exists if the time out has gone by.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        if (_timeGoneBy >= _waitTime) {
            return TimeThiefWaitingState.StateName;
        }
        return base.GetNextState();
    }
    #endregion

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// Reset the internal timer.
    /// </summary>
    public override void OnStateEnter() {
        // Reset on every entry, so each hit gets a full wait.
        _timeGoneBy = 0;
    }

    /// <summary>
    /// Nothing occurs here.
    /// </summary>
    public override void OnStateExit() {
    }

    /// <summary>
    /// Update the internal timer.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        _timeGoneBy += deltaTime;
    }
    #endregion
}
