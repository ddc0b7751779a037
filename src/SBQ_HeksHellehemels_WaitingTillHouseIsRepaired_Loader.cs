/*
 * Keeps the actor at the panic spawn with a waiting dialog until quest QA5_RepairHouse is
 * completed. After that, the same quest check both deactivates the actor and reports it ready for
 * the FirefreeBandage loader.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_HeksHellehemels_WaitingTillHouseIsRepaired_Loader : StoryBehaviourLoader
{

    /// <summary>
    /// ActiveInStory and IsReadyForNextBehaviour are exact opposites, so at any moment exactly one
    /// of them is true.
    /// </summary>
    protected override bool ActiveInStory => !GameController.Story.QuestMan.IsCompleted(QuestId.QA5_RepairHouse);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA5_RepairHouse);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsPanicSpawn";
        // Once the quest is done, the actor moves to the idle spawn with behaviour and dialog
        // cleared, and no behaviour parameters are applied.
        if (!ActiveInStory)
        {
            Actor.State.SpawnPoint = "HeksHellehemelsIdleSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.QA5_HeksChocoladeCementDone;
        behaviourParams.HighlightOnStart = false;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_FirefreeBandage_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
