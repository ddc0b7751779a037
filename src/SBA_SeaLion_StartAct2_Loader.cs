/*
 * Story loader for the sea lion that sets an idle abyss spawn and no behaviour. It is never ready
 * for a next loader.
 */
using Lornevel.Story;

public class SBA_SeaLion_StartAct2_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "SeaLionDinoIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
