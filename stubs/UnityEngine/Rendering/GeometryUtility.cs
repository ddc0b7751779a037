// Stand-in for the Unity engine: GeometryUtility (camera frustum planes and box tests, real math).
namespace UnityEngine
{
    public sealed class GeometryUtility
    {
        /// <summary>The six planes (left, right, bottom, top, near, far) with normals pointing into the frustum.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Plane[] planes = new Plane[6];
            CalculateFrustumPlanes(camera, planes);
            return planes;
        }

        /// <summary>
        /// The planes come from the transform, fieldOfView or orthographicSize, aspect and clip
        /// distances alone, whereas Unity derives them from the camera's projection and
        /// world-to-camera matrices.
        /// </summary>
        public static void CalculateFrustumPlanes(Camera camera, Plane[] planes)
        {
            Transform t = camera.transform;
            Vector3 pos = t.position;
            Vector3 forward = t.forward;
            Vector3 right = t.right;
            Vector3 up = t.up;
            float near = camera.nearClipPlane;
            float far = camera.farClipPlane;
            if (camera.orthographic)
            {
                float hh = camera.orthographicSize;
                float hw = hh * camera.aspect;
                planes[0] = new Plane(right, pos - right * hw);
                planes[1] = new Plane(-right, pos + right * hw);
                planes[2] = new Plane(up, pos - up * hh);
                planes[3] = new Plane(-up, pos + up * hh);
            }
            else
            {
                float tanV = Mathf.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
                float tanH = tanV * camera.aspect;
                Vector3 leftEdge = (forward - right * tanH).normalized;
                Vector3 rightEdge = (forward + right * tanH).normalized;
                Vector3 bottomEdge = (forward - up * tanV).normalized;
                Vector3 topEdge = (forward + up * tanV).normalized;
                planes[0] = new Plane(Vector3.Cross(leftEdge, up).normalized * -1f, pos);
                planes[1] = new Plane(Vector3.Cross(up, rightEdge).normalized * -1f, pos);
                planes[2] = new Plane(Vector3.Cross(right, bottomEdge).normalized * -1f, pos);
                planes[3] = new Plane(Vector3.Cross(topEdge, right).normalized * -1f, pos);
                for (int i = 0; i < 4; i++)
                {
                    if (planes[i].GetDistanceToPoint(pos + forward * ((near + far) * 0.5f)) < 0f)
                    {
                        planes[i] = planes[i].flipped;
                    }
                }
            }
            planes[4] = new Plane(forward, pos + forward * near);
            planes[5] = new Plane(-forward, pos + forward * far);
        }

        /// <summary>True when the box is not fully outside any plane.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            Vector3 c = bounds.center;
            Vector3 e = bounds.extents;
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal;
                float r = e.x * Mathf.Abs(n.x) + e.y * Mathf.Abs(n.y) + e.z * Mathf.Abs(n.z);
                if (plane.GetDistanceToPoint(c) + r < 0f)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
