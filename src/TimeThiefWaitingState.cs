using System.Linq;
using UnityEngine;

/// <summary>
/// The state which the time thief is in, when its scanning for targets.
/// </summary>
public class TimeThiefWaitingState : BaseTimeThiefState {

    #region Public static fields

    /// <summary>
    /// The name of the state.
    /// </summary>
    public static readonly string StateName = "TimeThiefWaitingState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TimeThiefWaitingState"/> class.
    /// </summary>
    /// <param name="data">The AI Data the state belongs to.</param>
    public TimeThiefWaitingState(TimeThiefAIData data) {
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
    /// Gets the next state, which in this case gets activated when a target has been found.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        if (Data.CurrentTarget.HasTarget) {
            return TimeThiefChasingState.StateName;
        }
        return base.GetNextState();
    }
    #endregion

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// Update what scans for targets nearest to the time thief.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        // Frozen or falling heroes are never chased.
        var closestHero = TT_DistanceChecker.ScanForClosestTarget<TT_Hero>(Data.Transform, TimeThiefAIData.ChaseRadius, t => !t.IsFrozen && !t.IsFalling);
        if (closestHero != null) {
            Data.CurrentTarget.SetTarget(closestHero.transform.position);
        } else {
            // With no hero in range, the thief walks toward the nearest avatar.
            var closestStone = TT_DistanceChecker.ScanForClosestTarget<TT_Avatar>(Data.Transform);
            Data.CurrentTarget.SetTarget(closestStone.transform.position);
        }
    }
    #endregion
}
