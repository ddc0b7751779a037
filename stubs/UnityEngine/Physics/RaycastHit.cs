// Stand-in for the Unity engine: RaycastHit (what a ray hit; queries here hit nothing, so it stays empty).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 barycentricCoordinate { get; set; }
        public float distance { get; set; }
        public int triangleIndex { get { return -1; } }
        public Vector2 textureCoord { get { return Vector2.zero; } }
        public Vector2 textureCoord2 { get { return Vector2.zero; } }
        public Vector2 lightmapCoord { get { return Vector2.zero; } }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public Transform transform
        {
            get
            {
                Rigidbody body = rigidbody;
                if (body != null)
                {
                    return body.transform;
                }
                return collider != null ? collider.transform : null;
            }
        }
    }
}
