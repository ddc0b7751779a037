// Stand-in for the Unity engine: Light (keeps its settings).
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1f;
        public float shadowBias { get; set; } = 0.05f;
        public int cullingMask { get; set; } = -1;
        public float bounceIntensity { get; set; } = 1f;
        public LightRenderMode renderMode { get; set; }
        public Texture cookie { get; set; }
        public float cookieSize { get; set; } = 10f;
        public Flare flare { get; set; }
        public float colorTemperature { get; set; } = 6570f;
    }

    public sealed class Flare : Object
    {
    }
}
