// Stand-in for the Unity engine: SphereCollider.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal override bool TryGetLocalBox(out Vector3 center, out Vector3 size)
        {
            center = this.center;
            size = Vector3.one * (radius * 2f);
            return true;
        }
    }
}
