// Stand-in for the Unity engine: Timeline.TimelineAsset (the game imports the namespace only).
namespace UnityEngine.Timeline
{
    public class TimelineAsset : ScriptableObject
    {
    }
}
