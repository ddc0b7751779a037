/*
 * Brings the unicorn to its Curon spawn once the book in the horn has been read, as flagged by the
 * bookread bool on that actor's state; before then, scene, spawn and behaviour are empty. The
 * mission dialog is set in both cases. The visible-unicorn loader follows once the make-visible
 * quest is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Unicorn_Dream_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BookInTheHorn).State.GetBool("bookread");
        }
    }
 
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA2_MakeUnicornVisible);
        }
    }
 
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = ActiveInStory ? GlobalNames.BoomenieCuronSceneName : string.Empty;
        Actor.State.SpawnPoint = ActiveInStory ? "UnicornSpawn" : string.Empty;
        Actor.State.CurrentDialog = DialogNames.BA2_EenhoornGeeftMissie;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Unicorn_Dream" : string.Empty;
    }
 
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Unicorn_Visible_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
