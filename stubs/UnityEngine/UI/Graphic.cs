// Stand-in for the Unity engine: Graphic, the base of the drawn UI elements (keeps colour and material).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private static Material s_DefaultUI;

        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        private CanvasRenderer m_CanvasRenderer;

        public static Material defaultGraphicMaterial
        {
            get
            {
                if (s_DefaultUI == null)
                {
                    s_DefaultUI = new Material(Shader.Find("UI/Default"));
                }
                return s_DefaultUI;
            }
        }

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public int depth { get { return 0; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                    if (m_CanvasRenderer == null)
                    {
                        m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                    }
                }
                return m_CanvasRenderer;
            }
        }

        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
        public virtual Material material { get { return m_Material != null ? m_Material : defaultMaterial; } set { m_Material = value; } }
        public virtual Material materialForRendering { get { return material; } }
        public virtual Texture mainTexture { get { return null; } }

        public virtual void SetAllDirty() { }
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void Rebuild(CanvasUpdate update) { }
        public virtual void SetNativeSize() { }

        public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return isActiveAndEnabled; }

        /// <summary>Nothing animates here: the target alpha is taken at once.</summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            canvasRenderer.SetAlpha(alpha);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            Color current = canvasRenderer.GetColor();
            Color next = new Color(useRGB ? targetColor.r : current.r, useRGB ? targetColor.g : current.g, useRGB ? targetColor.b : current.b, useAlpha ? targetColor.a : current.a);
            canvasRenderer.SetColor(next);
        }

        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }
        public Rect GetPixelAdjustedRect() { return rectTransform != null ? rectTransform.rect : new Rect(); }
    }

    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }
}
