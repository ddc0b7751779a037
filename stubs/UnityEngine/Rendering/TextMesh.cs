// Stand-in for the Unity engine: TextMesh (3D text; keeps its text and settings).
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = Color.white;
    }
}
