/*
 * Story loader that puts the actor in the onsen jacuzzi with no behaviour. It picks the oneliner
 * group from whether the harp quest is active, and becomes ready for the out-of-onsen loader once
 * AA1_FindMusicBox is completed.
 */
using Lornevel.Story;

public class SBA_SnowMonkeySakura_ComeAfterTheStorm_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_SnowMonkeySakura_OutOfOnsen_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SakuraOnsenJacuzziSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        // Example: with the harp quest active the group is 1, otherwise 0.
        Actor.State.OnelinerGroup = GameController.Story.QuestMan.IsActive(QuestId.AA2_RecoverHarpFromHydira) ? 1 : 0;
    }

    public override void SetNextStoryState()
    {
        // Clears the group before the base hand-over so the next loader starts from group 0.
        Actor.State.OnelinerGroup = 0;
        base.SetNextStoryState();
    }
}
