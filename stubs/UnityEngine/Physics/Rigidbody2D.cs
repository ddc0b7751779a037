// Stand-in for the Unity engine: Rigidbody2D (forces change its velocity only; nothing moves it by itself).
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        private RigidbodyType2D m_BodyType;

        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        public float inertia { get; set; } = 1f;
        public bool simulated { get; set; } = true;
        public bool useAutoMass { get; set; }
        public bool freezeRotation { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
        public RigidbodyInterpolation2D interpolation { get; set; }
        public RigidbodySleepMode2D sleepMode { get; set; } = RigidbodySleepMode2D.StartAwake;
        public CollisionDetectionMode2D collisionDetectionMode { get; set; }
        public Vector2 centerOfMass { get; set; }
        public bool useFullKinematicContacts { get; set; }

        public RigidbodyType2D bodyType { get { return m_BodyType; } set { m_BodyType = value; } }

        public bool isKinematic
        {
            get { return m_BodyType == RigidbodyType2D.Kinematic; }
            set { m_BodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        public float rotation { get { return transform.eulerAngles.z; } set { transform.rotation = Quaternion.Euler(0f, 0f, value); } }

        public Vector2 worldCenterOfMass
        {
            get
            {
                Vector3 world = transform.TransformPoint(centerOfMass);
                return new Vector2(world.x, world.y);
            }
        }

        private Vector2 VelocityChange(Vector2 force, ForceMode2D mode)
        {
            float m = mass > 0f ? mass : 1f;
            return mode == ForceMode2D.Impulse ? force / m : force / m * Time.fixedDeltaTime;
        }

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (m_BodyType != RigidbodyType2D.Dynamic)
            {
                return;
            }
            velocity += VelocityChange(force, mode);
        }

        public void AddRelativeForce(Vector2 relativeForce) { AddRelativeForce(relativeForce, ForceMode2D.Force); }

        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode)
        {
            Vector3 world = transform.TransformDirection(new Vector3(relativeForce.x, relativeForce.y, 0f));
            AddForce(new Vector2(world.x, world.y), mode);
        }

        public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForceAtPosition(force, position, ForceMode2D.Force); }

        public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode)
        {
            AddForce(force, mode);
            Vector2 r = position - worldCenterOfMass;
            AddTorque(r.x * force.y - r.y * force.x, mode);
        }

        public void AddTorque(float torque) { AddTorque(torque, ForceMode2D.Force); }

        public void AddTorque(float torque, ForceMode2D mode)
        {
            if (m_BodyType != RigidbodyType2D.Dynamic)
            {
                return;
            }
            float i = inertia > 0f ? inertia : 1f;
            angularVelocity += (mode == ForceMode2D.Impulse ? torque / i : torque / i * Time.fixedDeltaTime) * Mathf.Rad2Deg;
        }

        public void MovePosition(Vector2 position) { this.position = position; }
        public void MoveRotation(float angle) { rotation = angle; }
        public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }

        public bool IsSleeping() { return velocity.sqrMagnitude == 0f && angularVelocity == 0f; }
        public bool IsAwake() { return !IsSleeping(); }
        public void Sleep() { velocity = Vector2.zero; angularVelocity = 0f; }
        public void WakeUp() { }
        public bool IsTouching(Collider2D collider) { return false; }
        public bool IsTouchingLayers() { return false; }
        public bool IsTouchingLayers(int layerMask) { return false; }
        public Vector2 GetPoint(Vector2 point) { Vector3 p = transform.InverseTransformPoint(point); return new Vector2(p.x, p.y); }
        public Vector2 GetRelativePoint(Vector2 relativePoint) { Vector3 p = transform.TransformPoint(relativePoint); return new Vector2(p.x, p.y); }
    }
}
