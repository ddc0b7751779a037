// Stand-in for the Unity engine: CanvasRenderer (keeps the colour and alpha a UI element is drawn with).
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        private Color m_Color = Color.white;

        public bool cull { get; set; }
        public int materialCount { get; set; }
        public bool hasMoved { get { return false; } }

        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }
        public void SetMaterial(Material material, int index) { }
        public void SetTexture(Texture texture) { }
        public void Clear() { }
    }
}
