// Stand-in for the Unity engine: PhysicsRaycaster (a raycaster through 3D colliders; hits nothing).
namespace UnityEngine.EventSystems
{
    public class PhysicsRaycaster : BaseRaycaster
    {
        public override Camera eventCamera
        {
            get
            {
                Camera camera = GetComponent<Camera>();
                return camera != null ? camera : Camera.main;
            }
        }

        public int depth { get { return eventCamera != null ? (int)eventCamera.depth : 0xFFFFFF; } }
    }
}
