/*
 * Loader for Ludo at the volcano, always active, with the introduction dialog on click. Highlight,
 * clearing it on dialog, and ForceLoader evaluation are set only until that dialog has finished
 * once. When VA5_TurnOnVulcano is complete, it is ready and saves the volcano-fixed loader as
 * next.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBV_LavageitLudo_Introduction_Loader : StoryBehaviourLoader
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
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_TurnOnVulcano);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;
        Actor.State.SpawnPoint = "LudoLavageit";
        var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParameters.OnClickDialog = DialogNames.VA4_LavageitLudoKennismaking;

        // Checked at state setup; after the introduction, clicks replay the dialog without a
        // loader check.
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_LavageitLudoKennismaking))
        {
            behaviourParameters.HighlightOnStart = true;
            behaviourParameters.DisableHighlightOnDialog = true;
            behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_LavageitLudo_VulcanoFixed_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }

}
