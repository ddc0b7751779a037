/*
 * Story loader that places the actor next to the onsen until AA2_ClearWaterOnsen is completed,
 * then back in the jacuzzi. It is ready for the act 3 loader once the story act reaches 3.
 */
using Lornevel.Story;

public class SBA_SnowMonkeySakura_OutOfOnsen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_SnowMonkeySakura_StartAct3_Loader";
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 3;
    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA2_ClearWaterOnsen);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = ActiveInStory ? "SakuraNextToOnsenSpawn" : "SakuraOnsenJacuzziSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
