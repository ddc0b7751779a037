// Stand-in for the Unity engine: RenderSettings (fog, ambient light and skybox are kept).
namespace UnityEngine
{
    public sealed class RenderSettings : Object
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Material skybox { get; set; }
    }
}
