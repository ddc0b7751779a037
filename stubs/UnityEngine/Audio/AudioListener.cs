// Stand-in for the Unity engine: AudioListener (the global volume and pause are kept).
using System;

namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        private static float s_Volume = 1f;

        public static float volume { get { return s_Volume; } set { s_Volume = Mathf.Clamp01(value); } }
        public static bool pause { get; set; }
    }
}
