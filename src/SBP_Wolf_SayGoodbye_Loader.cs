/*
 * Last wolf loader. It puts the actor at the goodbye spawn in Metsa with no behaviour and
 * one-liner group 1. It never reports ready, so the chain stops here.
 */
using Lornevel.Story;

public class SBP_Wolf_SayGoodbye_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "WolfGoodbyeSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = 1;
    }
}
