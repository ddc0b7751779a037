/*
 * Loader for the hamster who offers patent help, active once VA4_GetPatent is assigned. It starts
 * highlighted, clears the highlight on dialog, and clicking plays the patent signature dialog with
 * ForceLoader evaluation. Once that dialog has finished, it is ready and saves the waiting-for-pie
 * loader as next. When the quest is not assigned the actor has no behaviour.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBV_HapHamster_WantsToHelpWithPatent_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_GetPatent);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_HapHandtekeningPatent);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterTalkSpawn";

        if (!ActiveInStory)
            Actor.State.CurrentBehaviour = string.Empty;
        else
        {
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.HighlightOnStart = true;
            behaviourParameters.DisableHighlightOnDialog = true;
            behaviourParameters.OnClickDialog = DialogNames.VA4_HapHandtekeningPatent;
            behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    public override void SetNextStoryState()
    {
        // The waiting-for-pie loader keeps the same signature dialog as its click dialog.
        Actor.State.Loader = "SBV_HapHamster_WaitingForPie_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
