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

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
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

        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
        {
            if (cam != null)
            {
                return cam.ScreenPointToRay(screenPos);
            }
            return new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);
        }

        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas)
        {
            return point;
        }

        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas)
        {
            return rectTransform != null ? rectTransform.rect : new Rect();
        }

        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            RectTransform rect = child as RectTransform;
            if (rect == null)
            {
                return new Bounds(Vector3.zero, Vector3.zero);
            }
            Rect r = rect.rect;
            Bounds bounds = new Bounds(root.InverseTransformPoint(child.TransformPoint(new Vector3(r.xMin, r.yMin, 0f))), Vector3.zero);
            bounds.Encapsulate(root.InverseTransformPoint(child.TransformPoint(new Vector3(r.xMax, r.yMax, 0f))));
            bounds.Encapsulate(root.InverseTransformPoint(child.TransformPoint(new Vector3(r.xMin, r.yMax, 0f))));
            bounds.Encapsulate(root.InverseTransformPoint(child.TransformPoint(new Vector3(r.xMax, r.yMin, 0f))));
            return bounds;
        }

        public static Bounds CalculateRelativeRectTransformBounds(Transform trans)
        {
            return CalculateRelativeRectTransformBounds(trans, trans);
        }
    }
}
