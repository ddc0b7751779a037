// Stand-in for the Unity engine: Playables.PlayableDirector (the game imports the namespace only).
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
    }
}
