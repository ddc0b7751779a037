// Stand-in for the Unity engine: Collider2D, the base of the 2D colliders (nothing collides; queries on it miss).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public bool usedByEffector { get; set; }
        public bool usedByComposite { get; set; }
        public float density { get; set; } = 1f;
        public PhysicsMaterial2D sharedMaterial { get; set; }
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
        public int shapeCount { get { return 1; } }
        public float friction { get { return sharedMaterial != null ? sharedMaterial.friction : 0.4f; } }
        public float bounciness { get { return sharedMaterial != null ? sharedMaterial.bounciness : 0f; } }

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

        public bool OverlapPoint(Vector2 point) { return false; }
        public bool IsTouching(Collider2D collider) { return false; }
        public bool IsTouchingLayers() { return false; }
        public bool IsTouchingLayers(int layerMask) { return false; }
        public int Raycast(Vector2 direction, RaycastHit2D[] results) { return 0; }
        public int Raycast(Vector2 direction, RaycastHit2D[] results, float distance) { return 0; }
    }
}
