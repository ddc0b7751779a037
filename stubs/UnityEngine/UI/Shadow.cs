// Stand-in for the Unity engine: UI Shadow (keeps its colour and distance).
namespace UnityEngine.UI
{
    public class Shadow : BaseMeshEffect
    {
        [SerializeField] private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
    }
}
