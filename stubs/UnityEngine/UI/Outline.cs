// Stand-in for the Unity engine: UI Outline.
namespace UnityEngine.UI
{
    public class Outline : Shadow
    {
    }
}
