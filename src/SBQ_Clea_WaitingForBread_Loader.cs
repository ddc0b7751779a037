/*
 * Loader for Clea while she waits for bread. She stays at the pink-fog spawn, and her behaviour
 * depends on whether her bread condition of QA1_SolveHunger is still open.
 */
using Lornevel.Story;

public class SBQ_Clea_WaitingForBread_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Her condition name comes from SolveHungerMonitor.BreadGetters under ActorId.Clea.
            // She is active while the quest still has that condition uncompleted.
            Quest q = GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger);
            return q.HasUncompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Clea]);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Ready once the act passes 1, whether or not she was given bread.
            return GameController.Story.CurrentAct > 1;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "CleaPinkFogSpawn";

        if (!ActiveInStory)
        {
            // After the bread was given, she switches to one-liner group 1 with no behaviour.
            Actor.State.OnelinerGroup = 1;
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters options = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        options.OnClickDialog = DialogNames.QA1_CleaHonger;
        options.UseIconItem = ActorId.Bread;
        options.OnItemDialog = DialogNames.QA1_CleaUseIconBrood;
        options.ActionsOnItem.AddItemToRemove(ActorId.Bread);
        // Using bread removes it, completes condition clea, ticks Clea on the villager list and
        // gives a Solinder.
        options.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_SolveHunger, "clea");
        options.ActionsOnItem.SetChecklistItems(ActorId.ListVillagers, ActorId.Clea);
        options.ActionsOnItem.AddItemToGive(ActorId.Solinder);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = typeof(SBQ_Clea_PinkFog_Loader).ToString();
        StateSaveRequest.SaveState(Actor.State);
    }
}
