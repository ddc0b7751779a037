// Stand-in for the Unity engine: Collision2D (the data of a 2D collision message; nothing collides here).
namespace UnityEngine
{
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Rigidbody2D rigidbody { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
        public bool enabled { get; internal set; } = true;
        public Transform transform { get { return rigidbody != null ? rigidbody.transform : (collider != null ? collider.transform : null); } }
        public GameObject gameObject { get { return transform != null ? transform.gameObject : null; } }
    }
}
