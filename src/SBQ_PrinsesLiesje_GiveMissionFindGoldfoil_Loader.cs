/*
 * Places the actor, highlighted, at PrinsesLiesjeSpawn in the throne room, and its click dialog
 * assigns both QA5_FindGoldFoil and QA5_CollectLeaves. Readiness needs only QA5_FindGoldFoil to be
 * assigned, after which the waiting-for-gold-foil loader takes over.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PrinsesLiesje_GiveMissionFindGoldfoil_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour =>
        GameController.Story.QuestMan.IsAssigned(QuestId.QA5_FindGoldFoil);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.OnClickDialog = DialogNames.QA5_LiesjeGeeftMissieBladgoud;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.QA5_FindGoldFoil);
        // QA5_CollectLeaves is assigned by the same dialog but plays no part in
        // IsReadyForNextBehaviour.
        behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.QA5_CollectLeaves);

    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_WaitingForFindGoldFoil_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
