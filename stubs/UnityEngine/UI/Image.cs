// Stand-in for the Unity engine: UI Image (keeps its sprite and fill settings).
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public enum OriginHorizontal { Left, Right }
        public enum OriginVertical { Bottom, Top }
        public enum Origin90 { BottomLeft, TopLeft, TopRight, BottomRight }
        public enum Origin180 { Bottom, Left, Top, Right }
        public enum Origin360 { Bottom, Right, Top, Left }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private bool m_FillCenter = true;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1.0f;
        [SerializeField] private bool m_FillClockwise = true;
        [SerializeField] private int m_FillOrigin;
        [SerializeField] private float m_AlphaHitTestMinimumThreshold;

        private Sprite m_OverrideSprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }
        public Type type { get { return m_Type; } set { m_Type = value; } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; } }
        public bool fillCenter { get { return m_FillCenter; } set { m_FillCenter = value; } }
        public FillMethod fillMethod { get { return m_FillMethod; } set { m_FillMethod = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public bool fillClockwise { get { return m_FillClockwise; } set { m_FillClockwise = value; } }
        public int fillOrigin { get { return m_FillOrigin; } set { m_FillOrigin = value; } }
        public float alphaHitTestMinimumThreshold { get { return m_AlphaHitTestMinimumThreshold; } set { m_AlphaHitTestMinimumThreshold = value; } }
        public bool hasBorder { get { return false; } }

        public override Texture mainTexture { get { return overrideSprite != null ? overrideSprite.texture : null; } }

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
