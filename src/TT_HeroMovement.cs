/*
 * Drives a child Animator's run flag from the speed that the base movement reports on each physics
 * step.
 */
using UnityEngine;

/// <summary>
/// The movement controller responsible for heroes.
/// </summary>
public class TT_HeroMovement : TT_TerrainMovement {

    #region Private field

    private static readonly string MovementAnimationKey = "Run";
    private Animator _animator = null;

    #endregion

    #region Unity events

    protected override void Awake() {
        base.Awake();
    }

    #endregion

    #region Private methods

    protected override void OnMove(float currentSpeed) {
        // Looks the Animator up on the first move, and again on later moves while none is found.
        if (_animator == null) {
            _animator = GetComponentInChildren<Animator>();
        }

        if (_animator != null) {
            _animator.SetBool(MovementAnimationKey, !Mathf.Approximately(currentSpeed, 0.0f));
        }
    }

    #endregion
}
