// Stand-in for the Unity engine: ControllerColliderHit (the data of OnControllerColliderHit; nothing collides here).
namespace UnityEngine
{
    public class ControllerColliderHit
    {
        public CharacterController controller { get; internal set; }
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector3 normal { get; internal set; }
        public Vector3 moveDirection { get; internal set; }
    }
}
