// Stand-in for the Unity engine: CapsuleCollider.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;

        /// <summary>0: X axis, 1: Y axis, 2: Z axis.</summary>
        public int direction { get; set; } = 1;

        internal override bool TryGetLocalBox(out Vector3 center, out Vector3 size)
        {
            center = this.center;
            float d = radius * 2f;
            float h = Mathf.Max(height, d);
            size = new Vector3(direction == 0 ? h : d, direction == 1 ? h : d, direction == 2 ? h : d);
            return true;
        }
    }
}
