/*
 * Always-active loader that places HeksHellehemels at the panic spawn in QuestieEdge with a
 * highlighted QA5_HeksChocoladeCementDone dialog. Finishing that dialog gives ChocolateCement and
 * is also the readiness test, so the actor then moves to the loader that waits for the house
 * repair.
 */
using Lornevel.Story;

public class SBQ_HeksHellehemels_ChocolateCementComplete_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksChocoladeCementDone); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsPanicSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_HeksChocoladeCementDone;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // The item is given as a dialog action, so it arrives with the same dialog that ends this
        // stage.
        parameters.ActionsOnDialog.AddItemToGive(ActorId.ChocolateCement);
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_WaitingTillHouseIsRepaired_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
