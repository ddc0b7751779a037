/*
 * Keeps the actor out of the world, with empty scene, spawn and behaviour, until AA2_StopStorm is
 * completed. At that point it is ready for the appears loader.
 */
using Lornevel.Story;

public class SBA_RainbowFaucets_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_RainbowFaucets_Appears_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA2_StopStorm);

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentScene = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
