// Stand-in for the Unity engine: Rigidbody (forces change its velocity only; nothing moves it by itself).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public Vector3 centerOfMass { get; set; }
        public Vector3 inertiaTensor { get; set; } = Vector3.one;
        public Quaternion inertiaTensorRotation { get; set; } = Quaternion.identity;
        public bool detectCollisions { get; set; } = true;
        public float maxAngularVelocity { get; set; } = 7f;
        public float maxDepenetrationVelocity { get; set; } = 1e10f;
        public float sleepThreshold { get; set; } = 0.005f;
        public int solverIterations { get; set; } = 6;
        public int solverVelocityIterations { get; set; } = 1;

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
            velocity += VelocityChange(force, mode);
        }

        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
        public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force), ForceMode.Force); }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
        public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
        public void AddRelativeForce(float x, float y, float z, ForceMode mode) { AddRelativeForce(new Vector3(x, y, z), mode); }

        public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (isKinematic)
            {
                return;
            }
            angularVelocity += VelocityChange(torque, mode);
        }

        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z), ForceMode.Force); }
        public void AddTorque(float x, float y, float z, ForceMode mode) { AddTorque(new Vector3(x, y, z), mode); }
        public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.TransformDirection(torque), ForceMode.Force); }
        public void AddRelativeTorque(Vector3 torque, ForceMode mode) { AddTorque(transform.TransformDirection(torque), mode); }

        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force); }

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

        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

        public bool IsSleeping() { return velocity.sqrMagnitude == 0f && angularVelocity.sqrMagnitude == 0f; }
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { }
        public void ResetCenterOfMass() { centerOfMass = Vector3.zero; }
        public void ResetInertiaTensor() { inertiaTensor = Vector3.one; }

        public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity + Vector3.Cross(angularVelocity, worldPoint - worldCenterOfMass); }
        public Vector3 GetRelativePointVelocity(Vector3 relativePoint) { return GetPointVelocity(transform.TransformPoint(relativePoint)); }
        public Vector3 ClosestPointOnBounds(Vector3 position) { Collider c = GetComponent<Collider>(); return c != null ? c.ClosestPointOnBounds(position) : transform.position; }

        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public RaycastHit[] SweepTestAll(Vector3 direction) { return new RaycastHit[0]; }
    }
}
