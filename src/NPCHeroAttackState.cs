using UnityEngine;

/// <summary>
/// State responsible for States Attacking.
/// </summary>
public class NPCHeroAttackState : BaseNPCHeroState {

    #region Private static fields.

    private static readonly float AttackTime = 0.5f;
    /// <summary>
    /// The stone only appears at this point in the throw, so it leaves the hand in sync with the
    /// animation.
    /// </summary>
    private static readonly float StoneReleaseMoment = 0.14f; //exact frame in the animation when the stone leaves the arm.

    #endregion

    #region Private fields

    /// <summary>
    /// The GameObject that contains the stone
    /// </summary>
    private GameObject _stone = null;

    /// <summary>
    /// Time that the attack has gone by
    /// </summary>
    private float _time = 0.0f;

    #endregion

    #region Public static fields

    /// <summary>
    /// The name of the state.
    /// </summary>
    public static readonly string StateName = "NPCHeroAttackState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="NPCHeroAttackState"/> class.
    /// </summary>
    /// <param name="data">The AI Data that the state belongs to.</param>
    public NPCHeroAttackState(TT_NPCHeroData data) {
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

    protected override float MinimumTimeForUpdate {
        get {
            // A tiny delay makes the state update nearly every frame, so the stone moves smoothly.
            return 0.0001f;
        }
    }

    protected override float MaximumTimeForUpdate {
        get {
            return 0.0001f;
        }
    }

    #endregion

    #region Public methods - Overriden from basestate

    /// <summary>
    /// Internal data is reset, movement stops, and the throw animation starts.
    /// </summary>
    public override void OnStateEnter() {
        _time = 0.0f;
        Data.WantedSpeed = 0;
        // The trigger name must match the Animator parameter.
        Data.Animator.SetTrigger("Throw");
    }

    /// <summary>
    /// Gets the next state, since attack is finished, and shot has been done, go back to idle.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        if (_time >= AttackTime) {
            // The whole result of the throw, losing a stone and hurting the target, only happens
            // once AttackTime has passed.
            Data.StoneCount--;
            Data.AttackTarget.Hurt();
            Data.AttackTarget = null;
            GameObject.Destroy(_stone);
            _stone = null;
            return NPCIdleState.StateName;
        }
        return string.Empty;
    }

    /// <summary>
    /// Update the internal counter, and lerp from throwers hand, to target to simulate a throw of a stone.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        _time += deltaTime;
        if (_time >= StoneReleaseMoment && _stone == null) {
            _stone = GameObject.Instantiate(Data.StonePrefab, Data.Transform.position, Quaternion.identity) as GameObject;
        }
        if (_stone != null) {
            // Goes from 0 at the release moment to 1 at AttackTime: at 0.32 s it is
            // (0.32−0.14)/0.36 = 0.5.
            var delta = (_time - StoneReleaseMoment) / (AttackTime - StoneReleaseMoment);
            // Both ends are read each update, so the stone follows a moving thrower and target.
            _stone.transform.position = Vector3.Lerp(Data.Transform.position, Data.AttackTarget.transform.position, delta);
        }
    }

    #endregion
}
