// Stand-in for the Unity engine: Rigidbody (forces change its velocity only; nothing moves it by itself).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float drag { get; set; }
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 centerOfMass { get; set; }

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public Vector3 worldCenterOfMass { get { return transform.position + transform.rotation * centerOfMass; } }

        private static float Step { get { return Time.fixedDeltaTime; } }

        private Vector3 VelocityChange(Vector3 force, ForceMode mode)
        {
            float m = mass > 0f ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Force: return force / m * Step;
                case ForceMode.Acceleration: return force * Step;
                case ForceMode.Impulse: return force / m;
                default: return force;
            }
        }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic)
            {
                return;
            }
            // Velocity changes at once here, unlike Unity, which applies added forces during the
            // next physics step.
            velocity += VelocityChange(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (isKinematic)
            {
                return;
            }
            // Torque goes through the same mass-based change as force here, whereas Unity scales
            // angular change by the body's inertia tensor.
            angularVelocity += VelocityChange(torque, mode);
        }

        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z), ForceMode.Force); }

        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
        }

        /// <summary>A push away from the explosion, fading to nothing at the radius (radius 0: no fading).</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 direction = worldCenterOfMass - from;
            float distance = Vector3.Distance(worldCenterOfMass, explosionPosition);
            if (explosionRadius > 0f && distance > explosionRadius)
            {
                return;
            }
            float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            Vector3 dir = direction.sqrMagnitude > 0f ? direction.normalized : Vector3.up;
            AddForce(dir * (explosionForce * falloff), mode);
        }
    }
}
