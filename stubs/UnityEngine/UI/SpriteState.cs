// Stand-in for the Unity engine: SpriteState (the sprites of a Selectable's states).
namespace UnityEngine.UI
{
    public struct SpriteState
    {
        [SerializeField] private Sprite m_HighlightedSprite;
        [SerializeField] private Sprite m_PressedSprite;
        [SerializeField] private Sprite m_SelectedSprite;
        [SerializeField] private Sprite m_DisabledSprite;

        public Sprite highlightedSprite { get { return m_HighlightedSprite; } set { m_HighlightedSprite = value; } }
        public Sprite pressedSprite { get { return m_PressedSprite; } set { m_PressedSprite = value; } }
        public Sprite selectedSprite { get { return m_SelectedSprite; } set { m_SelectedSprite = value; } }
        public Sprite disabledSprite { get { return m_DisabledSprite; } set { m_DisabledSprite = value; } }
    }
}
