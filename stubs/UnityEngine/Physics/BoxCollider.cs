// Stand-in for the Unity engine: BoxCollider.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        [System.Obsolete("Use BoxCollider.size instead.")]
        public Vector3 extents { get { return size * 0.5f; } set { size = value * 2f; } }

        internal override bool TryGetLocalBox(out Vector3 center, out Vector3 size)
        {
            center = this.center;
            size = this.size;
            return true;
        }
    }
}
