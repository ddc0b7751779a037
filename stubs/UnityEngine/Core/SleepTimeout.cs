// Stand-in for the Unity engine: SleepTimeout, constants for Screen.sleepTimeout.
namespace UnityEngine
{
    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
