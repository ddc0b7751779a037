// Stand-in for the Unity engine: Camera (settings kept; screen/viewport/world conversions by plain projection math; Render draws nothing).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        private float m_Aspect = -1f;
        private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

        private static IEnumerable<Camera> Live()
        {
            return FindObjectsOfType<Camera>();
        }

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in Live())
                {
                    if (camera.isActiveAndEnabled && camera.gameObject.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public bool useOcclusionCulling { get; set; } = true;

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                return new Rect(m_Rect.x * w, m_Rect.y * h, m_Rect.width * w, m_Rect.height * h);
            }
            set
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                m_Rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }

        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }

        public float aspect
        {
            get
            {
                if (m_Aspect > 0f)
                {
                    return m_Aspect;
                }
                return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;
            }
            set { m_Aspect = value; }
        }

        // ---- Matrices ----

        /// <summary>World to camera space (OpenGL convention: the camera looks down -z).</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Matrix4x4 camToWorld = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
                return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * camToWorld.inverse;
            }
        }

        public Matrix4x4 cameraToWorldMatrix { get { return worldToCameraMatrix.inverse; } }

        // ---- Conversions ----

        private void HalfExtents(float depth, out float halfWidth, out float halfHeight)
        {
            if (orthographic)
            {
                halfHeight = orthographicSize;
            }
            else
            {
                halfHeight = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth;
            }
            halfWidth = halfHeight * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            // Here the projection is rebuilt from position, rotation, fieldOfView or
            // orthographicSize and aspect alone, whereas Unity projects through the camera's
            // projection matrix.
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float z = local.z;
            float hw;
            float hh;
            HalfExtents(orthographic ? 1f : (Mathf.Abs(z) < 1e-6f ? 1e-6f : z), out hw, out hh);
            if (hw == 0f || hh == 0f)
            {
                return new Vector3(0.5f, 0.5f, z);
            }
            return new Vector3((local.x / hw + 1f) * 0.5f, (local.y / hh + 1f) * 0.5f, z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hw;
            float hh;
            HalfExtents(position.z, out hw, out hh);
            Vector3 local = new Vector3((position.x * 2f - 1f) * hw, (position.y * 2f - 1f) * hh, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.width != 0f ? (position.x - r.x) / r.width : 0f, r.height != 0f ? (position.y - r.y) / r.height : 0f, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            if (orthographic)
            {
                return new Ray(origin, transform.forward);
            }
            Vector3 direction = origin - transform.position;
            return new Ray(origin, direction.sqrMagnitude > 0f ? direction.normalized : transform.forward);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }

        // ---- Rendering (nothing is drawn) ----

        public void Render() { }
    }
}
