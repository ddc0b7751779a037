/*
 * Places Esmeralda at the Boomenie entrance while the SpreadSearchMessage quest is assigned and
 * her esmeralda condition is still open. It never reports ready for a next behaviour.
 */
using Lornevel.Story;

public class SBB_Esmeralda_SearchMessage_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage)
                   && !GameController.Story.QuestMan.GetQuest(QuestId.BA5_SpreadSearchMessage).HasCompletedCondition("esmeralda");
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint = "EsmeraldaSpawn";
        // Unlike the other search-message loaders, the dialog is cleared too when the condition is
        // done, so a later click has nothing to start.
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA5_EsmeraldaOpsporingsbericht : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Esmeralda_SearchMessage" : string.Empty;
    }

    public override void SetNextStoryState() { }
}
