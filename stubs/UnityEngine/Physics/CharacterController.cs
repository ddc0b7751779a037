// Stand-in for the Unity engine: CharacterController (moves its transform directly; always grounded, on ground at the height where it was put; nothing else blocks it).
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        private Vector3 m_Velocity;
        private Vector3 m_Moved;
        private float m_Ground;

        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 center { get; set; }
        public float minMoveDistance { get; set; } = 0.001f;
        public bool isGrounded { get { return true; } }
        public CollisionFlags collisionFlags { get; private set; }

        internal override bool TryGetLocalBox(out Vector3 center, out Vector3 size)
        {
            center = this.center;
            float d = radius * 2f;
            size = new Vector3(d, Mathf.Max(height, d), d);
            return true;
        }

        /// <summary>Moves the transform by motion, never below the ground: the height where it was put (spawned, teleported, carried); reports ground below.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 position = transform.position;
            if (position != m_Moved)
            {
                m_Ground = position.y;
            }
            if (motion.sqrMagnitude >= minMoveDistance * minMoveDistance)
            {
                position += motion;
                position.y = Mathf.Max(position.y, m_Ground);
                transform.position = position;
            }
            m_Moved = transform.position;
            float dt = Time.deltaTime;
            m_Velocity = dt > 0f ? motion / dt : Vector3.zero;
            collisionFlags = CollisionFlags.Below;
            return collisionFlags;
        }
    }
}
