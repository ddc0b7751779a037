/*
 * Places Snipverkouden in the Wisdom Field with the search-message drop until its "snipverkouden"
 * condition is completed, and with an idle behaviour otherwise.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Snipverkouden_SearchMessage_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Inactive before the quest is assigned as well, so the idle behaviour is used both
            // before and after the errand.
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage) &&
                   !GameController.Story.QuestMan.GetQuest(QuestId.BA5_SpreadSearchMessage).HasCompletedCondition("snipverkouden");
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Never reports ready, so the loader stays in place for the rest of the story.
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "SnipVerkoudenSpawn";
        Actor.State.CurrentDialog = DialogNames.BA5_SnipVerkoudenOpsporingsbericht;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Snipverkouden_SearchMessage" : "SBB_SnipVerkouden_Idle";
    }

    public override void SetNextStoryState()
    {
    }
}
