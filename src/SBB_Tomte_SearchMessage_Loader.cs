/*
 * Active while BA5_SpreadSearchMessage is assigned and its tomte condition is still open. In that
 * state Tomte stands at TomteFrontOfBeehive in the BoomenieKoboldColonySceneName scene with the
 * search-message dialog and behaviour. Otherwise the behaviour is cleared. It never reports ready
 * for a next behaviour.
 */
using Lornevel.Story;

public class SBB_Tomte_SearchMessage_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA5_SpreadSearchMessage) &&
                        !GameController.Story.QuestMan.GetQuest(QuestId.BA5_SpreadSearchMessage).HasCompletedCondition("tomte");
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieKoboldColonySceneName;
        Actor.State.SpawnPoint = "TomteFrontOfBeehive";
        Actor.State.CurrentDialog = DialogNames.BA5_TomteOpsporingsbericht;
        Actor.State.CurrentBehaviour = ActiveInStory ? typeof(SBB_Tomte_SearchMessage).Name : string.Empty;
    }

    public override void SetNextStoryState()
    {
    }
}
