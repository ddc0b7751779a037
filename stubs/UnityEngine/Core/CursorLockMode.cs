// Stand-in for the Unity engine: CursorLockMode, how the cursor is locked.
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None = 0,
        Locked = 1,
        Confined = 2
    }
}
