// Stand-in for the Unity engine: ContactPoint and ContactPoint2D.
namespace UnityEngine
{
    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
        public float separation { get; internal set; }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public float separation { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
    }
}
