/*
 * Keeps Oculientje at the corridor gate with the mathematical-formula dialog on click until the
 * find-color-key quest is assigned, then hands over. She is highlighted only until that dialog has
 * finished once, and the dialog forces a loader check when it ends.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Oculientje_TalkingAboutTheMathFormula_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Oculientje_FindColorKeyMonocleAssigned_Loader).ToString();

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_FindColorKeyMonocle);

    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_OculientjeMathematicalFormula);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "OculientjeGateAquarieIdleSpawn";

        var behaviourSettings = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        behaviourSettings.HighlightOnStart = ActiveInStory;
        behaviourSettings.DisableHighlightOnDialog = true;
        behaviourSettings.OnClickDialog = DialogNames.AA4_OculientjeMathematicalFormula;
        // The forced check after the dialog is what drops the highlight, because ActiveInStory
        // then reads false.
        behaviourSettings.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
