using UnityEngine;

/// <summary>
/// The movement controller responsible for companions.
/// </summary>
public class TT_CompanionMovement : TT_BaseMovement {

    #region Private field

    /// <summary>
    /// Returns if the character is aiming at a target.
    /// </summary>
    private bool _isAiming;

    #endregion

    /// <summary>
    /// Seeks a path, but in the case that the character is still aiming, stay fixated on the
    /// target it's aiming.
    /// </summary>
    /// <param name="target">The target to move towards.</param>
    public override void SeekPathTo(Vector3 target) {
        // While aiming, the facing stays on the aim point and only the move target follows the new
        // position.
        if (!_isAiming) {
            LookTarget = target;
        }
        // Companions move straight at the target with no pathfinding.
        Target = target;

    }

    /// <summary>
    /// Give the Init a direction to Aim at
    /// </summary>
    /// <param name="target">Target.</param>
    public void StartAiming(Vector3 target) {
        // Sets the facing immediately, before SeekPathTo can override it.
        LookTarget = target;
        _isAiming = true;
    }

    /// <summary>
    /// Stop the aiming
    /// </summary>
    public void StopAiming() {
        // Facing only returns to the move target on the next SeekPathTo call.
        _isAiming = false;
    }
}
