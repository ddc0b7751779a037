// Stand-in for the Unity engine: Cursor, the mouse cursor's visibility and lock (kept values).
namespace UnityEngine
{
    public class Cursor
    {
        public static bool visible { get; set; } = true;

        public static CursorLockMode lockState { get; set; } = CursorLockMode.None;
    }
}
