/*
 * Always active. The Heron stands at the zeppelin spawn, and a click plays QA2_HeronMotorPart,
 * which gives the Carburateur. Once that dialog is finished, the loader switches to
 * SBQ_Heron_WaitingForCutscene_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_GiveMotorPart_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Readiness is tied to the dialog being finished, not to the item being in the
            // backpack.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HeronMotorPart);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronAtZeppelinSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // ForceLoader on dialog re-checks readiness right after the conversation that hands over
        // the part.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.OnClickDialog = DialogNames.QA2_HeronMotorPart;
        parameters.ActionsOnDialog.AddItemToGive(ActorId.Carburateur);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_WaitingForCutscene_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
