// Stand-in for the Unity engine: Screen, the display size and settings (kept values, 1024x768 by default).
namespace UnityEngine
{
    public sealed class Screen
    {
        internal static int s_Width = 1024;
        internal static int s_Height = 768;

        /// <summary>
        /// Settable in this stub, unlike Unity, where width and height are read-only properties.
        /// </summary>
        public static int width
        {
            get { return s_Width; }
            set { s_Width = value; }
        }

        public static int height
        {
            get { return s_Height; }
            set { s_Height = value; }
        }

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static bool fullScreen { get; set; }

        internal static void ResetAll()
        {
            s_Width = 1024;
            s_Height = 768;
            fullScreen = false;
            sleepTimeout = SleepTimeout.SystemSetting;
            orientation = ScreenOrientation.LandscapeLeft;
        }
    }
}
