/*
 * Always-active loader that keeps the actor out of the world, with empty scene, spawn and
 * behaviour. It hands over to the after-storm loader once AA2_StopStorm is completed.
 */
using Lornevel.Story;

public class SBA_SnowMonkeySakura_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_SnowMonkeySakura_ComeAfterTheStorm_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.AA2_StopStorm);
    protected override bool ActiveInStory => true; 

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
