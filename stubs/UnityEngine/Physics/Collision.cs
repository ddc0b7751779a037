// Stand-in for the Unity engine: Collision (the data of a collision message; nothing collides here).
namespace UnityEngine
{
    public class Collision
    {
        internal ContactPoint[] m_Contacts = new ContactPoint[0];

        public Rigidbody rigidbody { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return rigidbody != null ? rigidbody.transform : (collider != null ? collider.transform : null); } }
        public GameObject gameObject { get { return transform != null ? transform.gameObject : null; } }
        public ContactPoint[] contacts { get { return m_Contacts; } }
    }
}
