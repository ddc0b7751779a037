// Stand-in for the Unity engine: RectTransformUtility (screen/rect conversions with the camera's plain projection).
namespace UnityEngine
{
    public sealed class RectTransformUtility
    {
        /// <summary>Where the screen point meets the rect's plane, in world space (no camera: screen space overlay).</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            if (rect == null)
            {
                return false;
            }
            if (cam == null)
            {
                // With no camera, Unity casts a forward ray onto the rect's possibly tilted plane;
                // this stub only takes the rect's z.
                worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
                return true;
            }
            Ray ray = cam.ScreenPointToRay(screenPoint);
            Plane plane = new Plane(rect.rotation * Vector3.back, rect.position);
            float distance;
            if (!plane.Raycast(ray, out distance))
            {
                return false;
            }
            worldPoint = ray.GetPoint(distance);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 worldPoint;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint))
            {
                return false;
            }
            Vector3 local = rect.InverseTransformPoint(worldPoint);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
            {
                return new Vector2(worldPoint.x, worldPoint.y);
            }
            Vector3 screen = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(screen.x, screen.y);
        }
    }
}
