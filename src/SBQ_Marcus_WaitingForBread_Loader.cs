/*
 * Runs the actor's bread stage of QA1_SolveHunger. While this actor's BreadGetters condition is
 * open, using bread removes it, completes the marcus condition and ticks the villager checklist.
 * Otherwise the actor stands at its spawn with no behaviour. The loader advances to the seeds
 * loader after act 1.
 */
using Lornevel;
using UnityEngine;
using Lornevel.Story;

public class SBQ_Marcus_WaitingForBread_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            var quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger);
            // There is no Assigned or Completed check here, unlike the hop hamster loader; only
            // this condition decides.
            return quest.HasUncompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Marcus]);
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "MarcusSpawn";
        if (!ActiveInStory)
        {
            // Make sure behaviour doesn't start at all.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        main.UseIconItem = ActorId.Bread;
        main.OnItemDialog = DialogNames.QA1_MarcusUseIconBrood;
        main.ActionsOnItem.AddItemToRemove(ActorId.Bread);
        main.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_SolveHunger, "marcus");
        main.ActionsOnItem.SetChecklistItems(ActorId.ListVillagers, ActorId.Marcus);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Marcus_GiveSeeds_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
