// Stand-in for the Unity engine: Light (keeps its settings).
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float range { get; set; } = 10f;
    }
}
