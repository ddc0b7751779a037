/*
 * Story loader for the sea horse that sets an idle abyss spawn and no behaviour. It is never ready
 * for a next loader.
 */
using Lornevel.Story;

public class SBA_SeaHorse_StartAct2_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "SeaHorseDinoIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
