// Stand-in for the Unity engine: UI Text (keeps its text and settings).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public float pixelsPerUnit { get { return 1f; } }
    }
}
