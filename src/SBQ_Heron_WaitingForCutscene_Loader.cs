/*
 * Always active. The Heron waits at the zeppelin with QA2_HeronMotorPart replayed on click, and no
 * item is given. It moves to SBQ_Heron_CutsceneAct2_Loader once QA2_SpeurneusRozeMist is finished.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_WaitingForCutscene_Loader : StoryBehaviourLoader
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
            // Readiness depends on another dialog finishing, not on anything done with the Heron.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_SpeurneusRozeMist);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronAtZeppelinSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // ForceLoader on dialog re-checks readiness after each replay.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.OnClickDialog = DialogNames.QA2_HeronMotorPart;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_CutsceneAct2_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
