// Stand-in for the Unity engine: SystemInfo, facts about the device (plain values of a desktop PC).
using System;

namespace UnityEngine
{
    public sealed class SystemInfo
    {
        public const string unsupportedIdentifier = "n/a";

        public static bool supportsImageEffects
        {
            get { return true; }
        }

        public static bool supportsRenderTextures
        {
            get { return true; }
        }

        public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
        {
            return true;
        }

        public static string operatingSystem
        {
            get { return Environment.OSVersion.ToString(); }
        }

        public static int systemMemorySize
        {
            get { return 8192; }
        }

        public static int graphicsMemorySize
        {
            get { return 1024; }
        }

        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }

        public static string deviceModel
        {
            get { return "PC"; }
        }

        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        public static string graphicsDeviceName
        {
            get { return "Stand-in"; }
        }
    }
}
