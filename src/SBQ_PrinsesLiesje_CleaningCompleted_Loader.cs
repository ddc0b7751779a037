/*
 * Places the actor at PrinsesLiesjeSpawn in the throne room, highlighted on start, with
 * QA5_LiesjeTroonProper as its click dialog. Once that dialog has finished, the step is ready and
 * points on to the gold-foil mission loader.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PrinsesLiesje_CleaningCompleted_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    /// <summary>
    /// The same dialog serves as both the click dialog and the readiness condition, so one
    /// conversation completes this step.
    /// </summary>
    public override bool IsReadyForNextBehaviour => 
        GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_LiesjeTroonProper);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.QA5_LiesjeTroonProper;
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_GiveMissionFindGoldfoil_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
