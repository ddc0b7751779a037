// Stand-in for the Unity engine: RaycastHit (what a ray hit; queries here hit nothing, so it stays empty).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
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
