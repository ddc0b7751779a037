/*
 * Keeps the unicorn visible at its Curon spawn, with no dialog, once the make-visible quest is
 * completed. It becomes ready for SBB_Unicorn_BookInterview_Loader when the tree-secret quest has
 * been assigned, and saves the actor state on the switch.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_Unicorn_Visible_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA2_MakeUnicornVisible);
        }
    }
 
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.BA3_FindOutSecretLornevelTree);
        }
    }
 
    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.SpawnPoint = "UnicornSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = "SBB_Unicorn_Visible";
    }
 
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Unicorn_BookInterview_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
