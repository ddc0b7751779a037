/*
 * Places the forest cow at ForestCowSpawn1 on Beauty Road with its search-message dialog. The
 * search-message behaviour runs only while the SpreadSearchMessage quest is assigned and the
 * forestcow condition is open. It never reports ready for a next behaviour.
 */
using Lornevel.Story;

public class SBB_ForestCow_SearchMessage_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage)
                   && !GameController.Story.QuestMan.GetQuest(QuestId.BA5_SpreadSearchMessage).HasCompletedCondition("forestcow");
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadSceneName;
        Actor.State.SpawnPoint = "ForestCowSpawn1";
        Actor.State.CurrentDialog = DialogNames.BA5_BoskoeienOpsporingsbericht;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_ForestCow_SearchMessage" : string.Empty;
    }

    public override void SetNextStoryState() { }
}
