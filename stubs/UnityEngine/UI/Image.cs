// Stand-in for the Unity engine: UI Image (keeps its sprite and fill settings).
namespace UnityEngine.UI
{
    /// <summary>
    /// SetNativeSize sets sizeDelta to the sprite's pixel rect, while Unity scales it by the canvas
    /// reference pixels per unit over the sprite's pixelsPerUnit.
    /// </summary>
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private float m_FillAmount = 1.0f;

        private Sprite m_OverrideSprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }
        public Type type { get { return m_Type; } set { m_Type = value; } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (s != null && rectTransform != null)
            {
                rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
            }
        }
    }
}
