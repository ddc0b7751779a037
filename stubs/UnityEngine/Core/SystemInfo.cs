// Stand-in for the Unity engine: SystemInfo, facts about the device (plain values of a desktop PC).
using System;

namespace UnityEngine
{
    public sealed class SystemInfo
    {
        public static bool supportsImageEffects
        {
            get { return true; }
        }

        public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
        {
            return true;
        }
    }
}
