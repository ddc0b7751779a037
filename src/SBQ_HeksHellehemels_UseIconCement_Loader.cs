/*
 * Always-active loader in which HeksHellehemels in QuestieEdge still answers clicks with the
 * mission dialog but accepts Cement as a use-icon item. Using the Cement plays
 * QA5_HeksUseIconCement and removes it, and when that dialog finishes the actor is ready for the
 * kahatsjie use-icon loader.
 */
using Lornevel.Story;

public class SBQ_HeksHellehemels_UseIconCement_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksUseIconCement); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsPanicSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // A click without the item repeats the mission dialog from the previous stage.
        parameters.OnClickDialog = DialogNames.QA5_HeksGeeftMissieCementEnKahatsjie;
        parameters.HighlightOnStart = false;

        parameters.UseIconItem = ActorId.Cement;
        parameters.OnItemDialog = DialogNames.QA5_HeksUseIconCement;
        parameters.ActionsOnItem.AddItemToRemove(ActorId.Cement);
        parameters.ForceLoaderOnItem = true;
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_UseIconKahatsjie_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
