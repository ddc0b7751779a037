// Stand-in for the Unity engine: BoxCollider2D.
namespace UnityEngine
{
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal override Vector2 LocalSize { get { return size; } }
    }
}
