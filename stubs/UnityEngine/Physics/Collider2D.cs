// Stand-in for the Unity engine: Collider2D, the base of the 2D colliders (nothing collides; queries on it miss).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

        internal virtual Vector2 LocalSize { get { return Vector2.zero; } }

        /// <summary>The world box around the collider.</summary>
        public Bounds bounds
        {
            get
            {
                Vector2 half = LocalSize * 0.5f;
                Vector3 center = new Vector3(offset.x, offset.y, 0f);
                Bounds world = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 4; i++)
                {
                    Vector3 corner = center + new Vector3((i & 1) != 0 ? half.x : -half.x, (i & 2) != 0 ? half.y : -half.y, 0f);
                    world.Encapsulate(transform.TransformPoint(corner));
                }
                return world;
            }
        }
    }
}
