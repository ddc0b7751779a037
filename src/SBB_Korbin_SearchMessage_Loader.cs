/*
 * Places Korbin at the Boomenie entrance with his search-message dialog. The search-message
 * behaviour runs only while the SpreadSearchMessage quest is assigned and the korbin condition is
 * open. It never reports ready for a next behaviour.
 */
using Lornevel.Story;

public class SBB_Korbin_SearchMessage_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage)
                   && !GameController.Story.QuestMan.GetQuest(QuestId.BA5_SpreadSearchMessage).HasCompletedCondition("korbin");
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint = "KorbinSpawn";
        Actor.State.CurrentDialog = DialogNames.BA5_KorbinOpsporingsbericht;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Korbin_SearchMessage" : string.Empty;
    }

    public override void SetNextStoryState() { }
}
