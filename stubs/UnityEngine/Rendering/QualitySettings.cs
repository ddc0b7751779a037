// Stand-in for the Unity engine: QualitySettings (the levels and settings are kept).
namespace UnityEngine
{
    public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }
    public enum AnisotropicFiltering { Disable = 0, Enable = 1, ForceEnable = 2 }
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

    public sealed class QualitySettings
    {
        private static readonly string[] s_Names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        private static int s_Level = 3;

        public static string[] names { get { return (string[])s_Names.Clone(); } }
        public static int GetQualityLevel() { return s_Level; }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            s_Level = Mathf.Clamp(index, 0, s_Names.Length - 1);
        }

        public static void IncreaseLevel() { SetQualityLevel(s_Level + 1); }
        public static void IncreaseLevel(bool applyExpensiveChanges) { SetQualityLevel(s_Level + 1); }
        public static void DecreaseLevel() { SetQualityLevel(s_Level - 1); }
        public static void DecreaseLevel(bool applyExpensiveChanges) { SetQualityLevel(s_Level - 1); }

        public static int masterTextureLimit { get { return Texture.masterTextureLimit; } set { Texture.masterTextureLimit = value; } }
        public static int pixelLightCount { get; set; } = 4;
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
        public static float shadowDistance { get; set; } = 150f;
        public static int shadowCascades { get; set; } = 4;
        public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
        public static int antiAliasing { get; set; }
        public static bool softParticles { get; set; }
        public static bool realtimeReflectionProbes { get; set; }
        public static bool billboardsFaceCameraPosition { get; set; }
        public static float lodBias { get; set; } = 1f;
        public static int maximumLODLevel { get; set; }
        public static int vSyncCount { get; set; } = 1;
        public static BlendWeights blendWeights { get; set; } = BlendWeights.FourBones;
        public static int particleRaycastBudget { get; set; } = 4096;
        public static int asyncUploadTimeSlice { get; set; } = 2;
        public static int asyncUploadBufferSize { get; set; } = 4;
        public static ColorSpace activeColorSpace { get { return ColorSpace.Gamma; } }
        public static ColorSpace desiredColorSpace { get { return ColorSpace.Gamma; } }
    }

    public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }
}
