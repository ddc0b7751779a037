// Stand-in for the Unity engine: PhysicsRaycaster (a raycaster through 3D colliders; hits nothing).
namespace UnityEngine.EventSystems
{
    public class PhysicsRaycaster : BaseRaycaster
    {
        protected LayerMask m_EventMask = -1;

        public override Camera eventCamera
        {
            get
            {
                Camera camera = GetComponent<Camera>();
                return camera != null ? camera : Camera.main;
            }
        }

        public int depth { get { return eventCamera != null ? (int)eventCamera.depth : 0xFFFFFF; } }
        public int finalEventMask { get { return eventCamera != null ? eventCamera.cullingMask & m_EventMask : 0; } }
        public LayerMask eventMask { get { return m_EventMask; } set { m_EventMask = value; } }
    }
}
