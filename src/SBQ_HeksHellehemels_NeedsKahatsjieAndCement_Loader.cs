/*
 * Always-active loader that shows the highlighted QA5_HeksGeeftMissieCementEnKahatsjie dialog for
 * HeksHellehemels in QuestieEdge. Finishing that dialog is itself the readiness test, after which
 * the actor moves to the cement use-icon loader, which keeps the same dialog for clicks.
 */
using Lornevel.Story;

public class SBQ_HeksHellehemels_NeedsKahatsjieAndCement_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksGeeftMissieCementEnKahatsjie); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsPanicSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_HeksGeeftMissieCementEnKahatsjie;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // No actions are configured on this dialog; finishing it only advances the loader.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_UseIconCement_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
