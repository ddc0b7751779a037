// Stand-in for the Unity engine: Time, advanced by the frame driver by a fixed step each frame.
namespace UnityEngine
{
    public class Time
    {
        internal static float s_Time;
        internal static float s_DeltaTime;
        internal static float s_UnscaledTime;
        internal static float s_UnscaledDeltaTime;
        internal static float s_TimeScale = 1f;
        internal static int s_FrameCount;
        internal static float s_Realtime;
        internal static float s_FixedDeltaTime = 0.02f;
        internal static float s_LevelLoadTime;
        internal static float s_SmoothDeltaTime;
        internal static bool s_InFixedTimeStep;

        public static float time
        {
            get { return s_Time; }
        }

        public static float deltaTime
        {
            get { return s_InFixedTimeStep ? fixedDeltaTime : s_DeltaTime; }
        }

        public static float unscaledTime
        {
            get { return s_UnscaledTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return s_UnscaledDeltaTime; }
        }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        public static int frameCount
        {
            get { return s_FrameCount; }
        }

        public static float realtimeSinceStartup
        {
            get { return s_Realtime; }
        }

        public static float fixedDeltaTime
        {
            get { return s_FixedDeltaTime; }
            set { s_FixedDeltaTime = value; }
        }

        internal static void ResetAll()
        {
            s_Time = 0f;
            s_DeltaTime = 0f;
            s_UnscaledTime = 0f;
            s_UnscaledDeltaTime = 0f;
            s_TimeScale = 1f;
            s_FrameCount = 0;
            s_Realtime = 0f;
            s_FixedDeltaTime = 0.02f;
            s_LevelLoadTime = 0f;
            s_SmoothDeltaTime = 0f;
            s_InFixedTimeStep = false;
        }

        /// <summary>
        /// Unlike Unity, which reads the real clock, this stub counts each frame as exactly step
        /// seconds, so even realtimeSinceStartup grows only here; step 0.02 at timeScale 0.5 adds
        /// 0.02 to it and 0.01 to time.
        /// </summary>
        internal static void Advance(float step)
        {
            s_FrameCount++;
            s_UnscaledDeltaTime = step;
            s_UnscaledTime += step;
            s_Realtime += step;
            s_DeltaTime = step * s_TimeScale;
            s_Time += s_DeltaTime;
            s_SmoothDeltaTime = s_SmoothDeltaTime == 0f ? s_DeltaTime : s_SmoothDeltaTime * 0.8f + s_DeltaTime * 0.2f;
        }
    }
}
