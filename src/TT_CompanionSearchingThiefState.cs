using System.Linq;

/// <summary>
/// The State that the companion is in, when it's does not see the time thief.
/// </summary>
public class TT_CompanionSearchingThiefState : TT_BaseCompanionState {

    #region Private static fields.

    private static readonly float GoingToTimeThiefSpeed = 15.0f;

    #endregion

    #region Public static fields

    /// <summary>
    /// The states name
    /// </summary>
    public static readonly string StateName = "CompanionSearchingThiefState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TT_CompanionSearchingThiefState"/> class.
    /// </summary>
    /// <param name="data">The AI data the state belongs to.</param>
    public TT_CompanionSearchingThiefState(TT_CompanionAIData data) {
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
    /// Gets the next state, which in this case stops when it discovers a time thief visually.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        if (Data.TimeThief != null) {
            return TT_CompanionFollowingThiefState.StateName;
        }
        return base.GetNextState();
    }

    #endregion

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// When existing, stop moving.
    /// </summary>
    public override void OnStateExit() {
        Data.WantedSpeed = 0;
    }

    /// <summary>
    /// Update that checks for closest time thief
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        // Searches with no radius filter, so any thief not taken down counts.
        var closestThief = TT_DistanceChecker.ScanForClosestTarget<TT_TimeThief>(Data.Transform, (t) => !t.TakenDown);
        if (closestThief != null) {
            // The link is made only within MinimumLinkDistance; further out the companion keeps
            // walking toward the thief.
            if (TT_DistanceChecker.TargetInRange(Data.Transform, closestThief.transform, TT_CompanionAIData.MinimumLinkDistance)) {
                Data.Controller.SetLink(closestThief);
            }
            Data.CurrentFollowTarget.SetTarget(closestThief.transform.position);
            Data.WantedSpeed = GoingToTimeThiefSpeed;
        } else {
            // With no thief left, the companion stops where it is.
            Data.CurrentFollowTarget.CancelTarget();
            Data.WantedSpeed = 0;
        }
    }
    #endregion
}
