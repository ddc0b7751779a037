// Stand-in for the Unity engine: CanvasRenderer (keeps the colour and alpha a UI element is drawn with).
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        private Color m_Color = Color.white;

        public void SetAlpha(float alpha) { m_Color.a = alpha; }
    }
}
