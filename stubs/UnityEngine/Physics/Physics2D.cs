// Stand-in for the Unity engine: Physics2D (nothing is simulated: every query answers no hit).
namespace UnityEngine
{
    public class Physics2D
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers, float minDepth = -Mathf.Infinity, float maxDepth = Mathf.Infinity)
        {
            return null;
        }

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore) { }
    }
}
