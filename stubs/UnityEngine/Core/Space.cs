// Stand-in for the Unity engine: Space, world or local coordinates.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
