// Stand-in for the Unity engine: TrailRenderer (keeps its settings).
namespace UnityEngine
{
    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public float minVertexDistance { get; set; } = 0.1f;
        public bool autodestruct { get; set; }
        public bool emitting { get; set; } = true;
        public int positionCount { get { return 0; } }

        public void Clear() { }
    }
}
