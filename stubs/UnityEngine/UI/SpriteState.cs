// Stand-in for the Unity engine: SpriteState (the sprites of a Selectable's states).
namespace UnityEngine.UI
{
    public struct SpriteState
    {
    }
}
