/*
 * Sets up the actor's bread stage of QA1_SolveHunger at the village statue spawn. The stage runs
 * only while that quest is assigned, not yet completed, and still has open the condition that
 * SolveHungerMonitor.BreadGetters maps to this actor. Otherwise the actor is placed with no
 * behaviour. Using bread removes it, completes the hophamster condition and ticks this actor on
 * the villager checklist.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_HopHamster_WaitingForBread_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            var quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger);
            return quest.Assigned && 
                   !quest.Completed && 
                   quest.HasUncompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.HopHamster]);
        }
    }

    /// <summary>
    /// Advancing depends only on the act number, not on whether the bread was given.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "HopHamsterStatueSpawn";
        // Scene and spawn are set before this check, so the actor still appears at the statue even
        // when no behaviour runs.
        if (!ActiveInStory)
        {
            // Make sure behaviour doesn't start at all.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        main.UseIconItem = ActorId.Bread;
        main.OnItemDialog = DialogNames.QA1_HopHamsterUseIconBrood;
        main.ActionsOnItem.AddItemToRemove(ActorId.Bread);
        main.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_SolveHunger, "hophamster");
        main.ActionsOnItem.SetChecklistItems(ActorId.ListVillagers, ActorId.HopHamster);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HopHamster_StatueMission_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
