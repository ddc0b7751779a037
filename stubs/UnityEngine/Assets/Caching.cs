// Stand-in for the Unity engine: Caching (the bundle cache; nothing is cached on disk here).
namespace UnityEngine
{
    public sealed class Caching
    {
        public static bool ready { get { return true; } }
        public static bool enabled { get; set; } = true;
        public static bool compressionEnabled { get; set; } = true;
        public static long spaceFree { get { return long.MaxValue; } }
        public static long spaceOccupied { get { return 0; } }
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static int expirationDelay { get; set; } = 12960000;

        public static bool ClearCache() { return true; }
        public static bool ClearCache(int expiration) { return true; }
        public static bool IsVersionCached(string url, int version) { return false; }
        public static bool CleanCache() { return true; }
    }
}
