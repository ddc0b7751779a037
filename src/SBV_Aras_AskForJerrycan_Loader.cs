/*
 * Places Aras in the rocket interior with a highlighted click dialog and no item actions.
 * ActiveInStory is always true. The loader is ready once that dialog has been finished, and the
 * dialog's evaluation method is ForceLoader. The saved next state is the jerrycan use loader.
 */
using Lornevel.Story;
using Lornevel;

public class SBV_Aras_AskForJerrycan_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Readiness depends on a dialog, not a quest, so finishing the conversation alone advances
        // Aras.
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_ArasUseIconBrandstofstenenEnMissieBidon); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
        Actor.State.SpawnPoint = "ArasSpawn";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.VA5_ArasUseIconBrandstofstenenEnMissieBidon;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aras_UseIconJerrycan_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
