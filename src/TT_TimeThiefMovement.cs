/*
 * Mirrors the thief's movement into its animation controller, which runs whenever the base
 * movement's current speed is not about zero and is idle otherwise.
 */
using UnityEngine;

/// <summary>
/// The movement responsible for moving the time thief.
/// </summary>
public class TT_TimeThiefMovement : TT_TerrainMovement {

    #region Private fields

    private TT_TimeThiefAnimationController _animationController = null;

    #endregion

    #region Unity events

    protected override void Awake() {
        base.Awake();
        _animationController = GetComponent<TT_TimeThiefAnimationController>();
        // Sets idle at once rather than waiting for the first physics step's OnMove.
        _animationController.SetMovement(false);
    }

    #endregion

    #region Private methods

    protected override void OnMove(float currentSpeed) {
        _animationController.SetMovement(!Mathf.Approximately(currentSpeed, 0.0f));
    }

    #endregion
}
