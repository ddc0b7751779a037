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
        public float inertia { get; set; } = 1f;
        public Vector2 centerOfMass { get; set; }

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
            // Velocity changes at once here, whereas Unity applies the force during the next
            // physics step.
            velocity += VelocityChange(force, mode);
        }

        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode)
        {
            Vector3 world = transform.TransformDirection(new Vector3(relativeForce.x, relativeForce.y, 0f));
            AddForce(new Vector2(world.x, world.y), mode);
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

        /// <summary>
        /// Sleeping here just means zero linear and angular velocity, whereas in Unity the physics
        /// engine decides when a body sleeps.
        /// </summary>
        public bool IsSleeping() { return velocity.sqrMagnitude == 0f && angularVelocity == 0f; }
        public bool IsAwake() { return !IsSleeping(); }
    }
}
