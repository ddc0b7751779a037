// Stand-in for the Unity engine: CharacterController (moves its transform directly; always grounded; nothing blocks it).
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        private Vector3 m_Velocity;

        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 center { get; set; }
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public float skinWidth { get; set; } = 0.08f;
        public float minMoveDistance { get; set; } = 0.001f;
        public bool detectCollisions { get; set; } = true;
        public bool enableOverlapRecovery { get; set; } = true;
        public bool isGrounded { get { return true; } }
        public Vector3 velocity { get { return m_Velocity; } }
        public CollisionFlags collisionFlags { get; private set; }

        internal override bool TryGetLocalBox(out Vector3 center, out Vector3 size)
        {
            center = this.center;
            float d = radius * 2f;
            size = new Vector3(d, Mathf.Max(height, d), d);
            return true;
        }

        /// <summary>Moves the transform by motion (nothing is in the way); reports ground below.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            if (motion.sqrMagnitude >= minMoveDistance * minMoveDistance)
            {
                transform.position = transform.position + motion;
            }
            float dt = Time.deltaTime;
            m_Velocity = dt > 0f ? motion / dt : Vector3.zero;
            collisionFlags = CollisionFlags.Below;
            return collisionFlags;
        }

        /// <summary>Moves the transform by speed times deltaTime (the y part is dropped, as gravity keeps the controller grounded).</summary>
        public bool SimpleMove(Vector3 speed)
        {
            Vector3 flat = new Vector3(speed.x, 0f, speed.z);
            transform.position = transform.position + flat * Time.deltaTime;
            m_Velocity = flat;
            collisionFlags = CollisionFlags.Below;
            return true;
        }
    }
}
