// Stand-in for the Unity engine: Graphic, the base of the drawn UI elements (keeps colour and material).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Colour and material are only stored; depth is always 0 here, while Unity gives -1 for a
    /// graphic that is not drawn and its draw order otherwise.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private static Material s_DefaultUI;

        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;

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
        public int depth { get { return 0; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
        public virtual Material material { get { return m_Material != null ? m_Material : defaultMaterial; } set { m_Material = value; } }

        public virtual void SetNativeSize() { }
    }
}
