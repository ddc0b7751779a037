// Stand-in for the Unity engine: UI Text (keeps its text and settings).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private Font m_Font;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle;
        [SerializeField] private TextAnchor m_Alignment;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private bool m_BestFit;
        [SerializeField] private int m_MinSize = 10;
        [SerializeField] private int m_MaxSize = 40;
        [SerializeField] private float m_LineSpacing = 1f;
        [SerializeField] private HorizontalWrapMode m_HorizontalOverflow;
        [SerializeField] private VerticalWrapMode m_VerticalOverflow;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }
        public bool supportRichText { get { return m_RichText; } set { m_RichText = value; } }
        public bool resizeTextForBestFit { get { return m_BestFit; } set { m_BestFit = value; } }
        public int resizeTextMinSize { get { return m_MinSize; } set { m_MinSize = value; } }
        public int resizeTextMaxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
        public float lineSpacing { get { return m_LineSpacing; } set { m_LineSpacing = value; } }
        public HorizontalWrapMode horizontalOverflow { get { return m_HorizontalOverflow; } set { m_HorizontalOverflow = value; } }
        public VerticalWrapMode verticalOverflow { get { return m_VerticalOverflow; } set { m_VerticalOverflow = value; } }
        public bool alignByGeometry { get; set; }

        /// <summary>A rough measure: each character is half the font size wide.</summary>
        public virtual float preferredWidth { get { return m_Text.Length * m_FontSize * 0.5f; } }
        public virtual float preferredHeight { get { return m_FontSize * m_LineSpacing * (1 + m_Text.Split('\n').Length - 1); } }
        public float pixelsPerUnit { get { return 1f; } }
    }
}
