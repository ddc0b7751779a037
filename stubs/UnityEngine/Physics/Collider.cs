// Stand-in for the Unity engine: Collider, the base of the 3D colliders (nothing collides; queries on it miss).
namespace UnityEngine
{
    public class Collider : Component
    {
        private bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        /// <summary>The world box around the collider (a point at the object's position for the base type).</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 center;
                Vector3 size;
                if (!TryGetLocalBox(out center, out size))
                {
                    return new Bounds(transform.position, Vector3.zero);
                }
                Vector3 half = size * 0.5f;
                Bounds world = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = center + new Vector3((i & 1) != 0 ? half.x : -half.x, (i & 2) != 0 ? half.y : -half.y, (i & 4) != 0 ? half.z : -half.z);
                    world.Encapsulate(transform.TransformPoint(corner));
                }
                return world;
            }
        }

        internal virtual bool TryGetLocalBox(out Vector3 center, out Vector3 size)
        {
            center = Vector3.zero;
            size = Vector3.zero;
            return false;
        }

        /// <summary>Nothing is simulated: a ray never hits.</summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
