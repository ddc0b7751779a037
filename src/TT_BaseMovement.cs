using UnityEngine;

/// <summary>
/// BaseMovement is the base class for every movement controller.
/// </summary>
public abstract class TT_BaseMovement : MonoBehaviour {

    #region Private fields

    /// <summary>
    /// A position far from any target marks "no target", because Vector3 cannot be null;
    /// FixedUpdate skips movement while Target equals it.
    /// </summary>
    private readonly Vector3 _invalidTarget = Vector3.one * 500;
    private float _currentSpeed = 0;
    /// <summary>
    /// Distance counted as arrival, compared squared: 0.25 squared is 0.0625.
    /// </summary>
    private static readonly float CloseToTarget = 0.25f;

    #endregion

    #region Editor fields

    public float Acceleration = 10;
    public float RotationSpeed = 3;
    /// <summary>
    /// Used instead of RotationSpeed while the speed is zero; with the default of 0 a standing
    /// character does not turn at all.
    /// </summary>
    public float RotationSpeedWhenStandingStill;

    #endregion

    #region Properties

    protected Vector3 Target { get; set; }

    protected Vector3 LookTarget { get; set; }

    /// <summary>
    /// Gets or sets the speed it should target.
    /// </summary>
    /// <value>The wanted maximum speed.</value>
    public float WantedMaxSpeed { get; set; }

    /// <summary>
    /// Returns if the character is currently moving.
    /// </summary>

    protected bool CurrentlyMoving {
        get {
            // Approximately avoids treating tiny leftover float speeds as motion.
            return !Mathf.Approximately(_currentSpeed, 0.0f);
        }
    }

    #endregion

    public abstract void SeekPathTo(Vector3 target);

    #region Unity events

    /// <summary>
    /// Unity awake
    /// </summary>
    protected virtual void Awake() {
        // Start with no target so nothing moves toward the origin before a path is found.
        ClearTarget();
    }

    /// <summary>
    /// The fixed update is called every engine step
    /// </summary>
    private void FixedUpdate() {
        if (Target != _invalidTarget) {

            // calculate a new direction based on a target.
            var direction = Target - transform.position;
            // Height is ignored so slopes and path node heights do not tilt or slow the movement.
            direction.y = 0.0f;
            var normal = direction.normalized;

            var maxSpeed = WantedMaxSpeed;
            // Inside the range the wanted speed drops to zero and OnInRange may move Target to the
            // next path node within the same step.
            var closeToTarget = direction.sqrMagnitude <= CloseToTarget * CloseToTarget;
            if (closeToTarget) {
                maxSpeed = 0.0f;
                OnInRange();
            }

            // Accelerate to the wanted speed
            var maxAcceleration = Acceleration * TT_Time.DeltaTime;
            var difference = maxSpeed - _currentSpeed;
            // Speed changes by at most Acceleration per second; with 10 and a 0.02 step it moves
            // 0.2 per step toward the wanted speed, snapping once the gap is smaller.
            if (maxAcceleration >= Mathf.Abs(difference)) {
                _currentSpeed = maxSpeed;
            } else {
                _currentSpeed += maxAcceleration * Mathf.Sign(difference);
            }
            OnMove(_currentSpeed);

            // do the actual turn
            float rotationSpeed = RotationSpeed;
            if (!CurrentlyMoving) {
                rotationSpeed = RotationSpeedWhenStandingStill;
            }
            // Facing follows LookTarget, which may differ from Target, so a companion can aim
            // while still moving elsewhere.
            var lookDirection = LookTarget - transform.position;
            lookDirection.y = 0;
            lookDirection.Normalize();
            // If lookDirection is zero, Slerp still returns the current forward, so LookRotation
            // keeps a valid heading.
            var newDirection = Vector3.Slerp(transform.forward, lookDirection, TT_Time.DeltaTime * rotationSpeed);
            transform.rotation = Quaternion.LookRotation(newDirection);

            // move in the normal direction
            var velocity = _currentSpeed * normal;
            transform.position += velocity * TT_Time.DeltaTime;
        } else {
            // Still reported so subclasses stop their run animation when no target is set.
            OnMove(0);
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Clears the last target it was looking for.
    /// </summary>
    protected void ClearTarget() {
        Target = _invalidTarget;
    }

    #endregion

    #region Private methods

    protected virtual void OnMove(float currentSpeed) {

    }

    protected virtual void OnInRange() {

    }

    #endregion
}
