// Stand-in for the Unity engine: BoxCollider.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override bool TryGetLocalBox(out Vector3 center, out Vector3 size)
        {
            center = this.center;
            size = this.size;
            return true;
        }
    }
}
