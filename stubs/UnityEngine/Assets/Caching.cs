// Stand-in for the Unity engine: Caching (the bundle cache; nothing is cached on disk here).
namespace UnityEngine
{
    public sealed class Caching
    {
        public static bool ready { get { return true; } }
        public static bool enabled { get; set; } = true;

        public static bool ClearCache() { return true; }
        public static bool ClearCache(int expiration) { return true; }
    }
}
