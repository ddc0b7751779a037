// Stand-in for the Unity engine: UI RawImage (keeps its texture and uv rect).
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }

        public override void SetNativeSize()
        {
            if (m_Texture != null && rectTransform != null)
            {
                rectTransform.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
            }
        }
    }
}
