/*
 * Places Tomte in front of the beehive in the kobold colony with the cleaning dialog. The
 * behaviour is attached only while BA4_RepairWaterfall is assigned, and once the act passes 4 the
 * search message loader takes over.
 */
using Lornevel.Story;

public class SBB_Tomte_GarbageCleaning_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsAssigned(QuestId.BA4_RepairWaterfall); } }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 4; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieKoboldColonySceneName;
        Actor.State.SpawnPoint = "TomteFrontOfBeehive";
        Actor.State.CurrentDialog = DialogNames.BA4_TomteGeeftMissieOpruimen;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Tomte_GarbageCleaning" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Tomte_SearchMessage_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
