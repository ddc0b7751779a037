/*
 * Keeps Tomte in the lazy beehive at the jacuzzi spawn in both branches; only the dialog and
 * behaviour depend on the bee-sting quest. While that quest is not completed, Tomte has the
 * mission dialog and SBB_Tomte_BeeSting; once it is completed, both are cleared.
 * SBB_Tomte_TradeSalad_Loader becomes due after act 2, and the state is saved when it is set.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_Tomte_BeeSting_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.BA2_NurseBeeSting);
        }
    }
 
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 2;
        }
    }
 
    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.BoomenieLazyBeehiveSceneName;
            Actor.State.CurrentDialog = DialogNames.BA2_TomteGeeftMissie;
            Actor.State.SpawnPoint = "TomteInsideJacuzziSpawn";
            Actor.State.CurrentBehaviour = "SBB_Tomte_BeeSting";
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.BoomenieLazyBeehiveSceneName;
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.SpawnPoint = "TomteInsideJacuzziSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
 
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Tomte_TradeSalad_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
