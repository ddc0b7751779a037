// Stand-in for the Unity engine: Physics (nothing is simulated: every query answers no hit).
namespace UnityEngine
{
    public class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool autoSimulation { get; set; } = true;

        /// <summary>
        /// Every raycast overload here reports no hit and leaves hitInfo empty, unlike Unity, which
        /// tests the scene's colliders.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return new Collider[0];
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2) { }

        /// <summary>
        /// Does nothing here; Unity advances the simulation by step.
        /// </summary>
        public static void Simulate(float step) { }
    }
}
