/*
 * Places the actor at MadameQSpawn in the engine room with the engine mission as click dialog and
 * ForceLoader as the evaluation method on dialog. It waits until quest QA1_FixRacket is completed
 * before moving to the certificate loader.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_MadameQ_FixEngineReminder_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    /// <summary>
    /// QA1_FixRacket is the same quest that the throne-sitting loader and the BigCrown behaviour
    /// check.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EngineRoomSceneName;
        Actor.State.SpawnPoint = "MadameQSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.QA5_MQGeeftMissieMotor;
        behaviourParams.HighlightOnStart = false;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_MadameQ_GiveCertificateQuestie_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
