// Stand-in for the Unity engine: Screen, the display size and settings (kept values, 1024x768 by default).
namespace UnityEngine
{
    public sealed class Screen
    {
        internal static int s_Width = 1024;
        internal static int s_Height = 768;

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

        public static float dpi { get; set; } = 96f;

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        public static bool autorotateToPortrait { get; set; }

        public static bool autorotateToPortraitUpsideDown { get; set; }

        public static bool autorotateToLandscapeLeft { get; set; } = true;

        public static bool autorotateToLandscapeRight { get; set; } = true;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static bool fullScreen { get; set; }

        public static bool showCursor
        {
            get { return Cursor.visible; }
            set { Cursor.visible = value; }
        }

        public static Resolution currentResolution
        {
            get
            {
                Resolution r = new Resolution();
                r.width = s_Width;
                r.height = s_Height;
                r.refreshRate = 60;
                return r;
            }
        }

        public static Resolution[] resolutions
        {
            get { return new[] { currentResolution }; }
        }

        public static Rect safeArea
        {
            get { return new Rect(0f, 0f, s_Width, s_Height); }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
            fullScreen = fullscreen;
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            SetResolution(width, height, fullscreen);
        }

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
