/*
 * Hands a bandage to the player from the actor in the Q office, but only between the
 * QA5_SpeurneusGeeftMissiePleister dialog finishing and QA5_MQPleister finishing. Outside that
 * window, the actor is placed with no behaviour or dialog. Readiness depends on quest
 * QA1_ResolvePinkFog, and the next loader is FixEngineReminder.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_MadameQ_AskForBandage_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Example: before the mission dialog, the first term fails; after it but before
    /// QA5_MQPleister, the actor is active; once QA5_MQPleister has finished, it is inactive again.
    /// </summary>
    protected override bool ActiveInStory =>
        GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SpeurneusGeeftMissiePleister) &&
        !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_MQPleister);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "QBandageSpawn";
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.QA5_MQPleister;
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        behaviourParams.ActionsOnDialog.AddItemToGive(ActorId.Bandage);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_MadameQ_FixEngineReminder_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
