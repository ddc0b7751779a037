// Stand-in for the Unity engine: QualitySettings (the levels and settings are kept).
namespace UnityEngine
{
    public sealed class QualitySettings
    {
        private static readonly string[] s_Names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        private static int s_Level = 3;

        public static string[] names { get { return (string[])s_Names.Clone(); } }
        public static int GetQualityLevel() { return s_Level; }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            // applyExpensiveChanges is ignored in this stub. In Unity, it decides whether costly
            // changes such as anti-aliasing are applied.
            s_Level = Mathf.Clamp(index, 0, s_Names.Length - 1);
        }

        public static int masterTextureLimit { get { return Texture.masterTextureLimit; } set { Texture.masterTextureLimit = value; } }
    }
}
