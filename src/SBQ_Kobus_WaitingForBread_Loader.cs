/*
 * Runs the actor's bread stage of QA1_SolveHunger. While the quest is assigned and this actor's
 * BreadGetters condition is still open, using bread removes it, completes the kobus condition and
 * ticks the villager checklist. The same use also assigns QA1_FixBarrier and QA1_FixClock. In any
 * other case the actor stands at its spawn with no behaviour.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_Kobus_WaitingForBread_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            var quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger);
            // Unlike the hop hamster loader, this one does not check that the quest itself is
            // uncompleted; only the actor's own condition counts.
            return quest.Assigned &&
                quest.HasUncompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Kobus]);
        }
    }
    /// <summary>
    /// The stage lasts until this later quest is assigned, not until the bread is given.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.QA3_HelpWitch);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "kobusSpawn";
        if (!ActiveInStory)
        {
            // Make sure behaviour doesn't start at all.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        main.UseIconItem = ActorId.Bread;
        main.OnItemDialog = DialogNames.QA1_KobusGeeftMissieKlok;
        main.ActionsOnItem.AddItemToRemove(ActorId.Bread);
        main.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_SolveHunger, "kobus");
        main.ActionsOnItem.SetChecklistItems(ActorId.ListVillagers, ActorId.Kobus);
        main.ActionsOnItem.AddQuestToAssign(QuestId.QA1_FixBarrier);
        main.ActionsOnItem.AddQuestToAssign(QuestId.QA1_FixClock);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Kobus_IngredientOlokIspopper_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
