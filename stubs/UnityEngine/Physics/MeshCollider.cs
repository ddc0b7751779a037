// Stand-in for the Unity engine: MeshCollider.
namespace UnityEngine
{
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }

        internal override bool TryGetLocalBox(out Vector3 center, out Vector3 size)
        {
            if (sharedMesh == null)
            {
                center = Vector3.zero;
                size = Vector3.zero;
                return false;
            }
            center = sharedMesh.bounds.center;
            size = sharedMesh.bounds.size;
            return true;
        }
    }
}
