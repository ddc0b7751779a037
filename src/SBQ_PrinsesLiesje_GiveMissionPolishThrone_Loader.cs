/*
 * Gives the throne-polishing mission once the story is past act 4. The actor is always placed at
 * PrinsesLiesjeSpawn in the throne room, but before act 5 it gets no behaviour and no click
 * dialog. Readiness follows the assignment of QA5_PolishThrone.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PrinsesLiesje_GiveMissionPolishThrone_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Example: act 4 gives false and the state setup returns early; act 5 gives true.
    /// </summary>
    protected override bool ActiveInStory => GameController.Story.CurrentAct > 4;


    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.QA5_PolishThrone);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";
        // Scene and spawn are set before this check, so they apply in both cases.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.OnClickDialog = DialogNames.QA5_LiesjeGeeftMissieTroon;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.QA5_PolishThrone);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_WaitingForThroneBeingPolished_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
