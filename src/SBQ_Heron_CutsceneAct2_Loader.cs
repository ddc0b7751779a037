/*
 * Keeps the Heron at the zeppelin spawn in QuestieLand with the QA2_HeronCutsceneAct2 dialog on
 * click until that dialog is finished. It hands over to SBQ_Heron_TravelWithZeppelin_Loader only
 * after the story moves past act 2.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_CutsceneAct2_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HeronCutsceneAct2);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Readiness depends on the act number, not on the cutscene. For example, at act 2 with
            // the cutscene finished, the loader stays put.
            return GameController.Story.CurrentAct > 2;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronAtZeppelinSpawn";

        // Once the cutscene has been seen, the behaviour and dialog are cleared, and the Heron
        // stands idle at the zeppelin.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.QA2_HeronCutsceneAct2;
        parameters.HighlightOnStart = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_TravelWithZeppelin_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
