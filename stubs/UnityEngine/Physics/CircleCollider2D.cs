// Stand-in for the Unity engine: CircleCollider2D.
namespace UnityEngine
{
    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override Vector2 LocalSize { get { return Vector2.one * (radius * 2f); } }
    }
}
