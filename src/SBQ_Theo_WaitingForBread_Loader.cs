/*
 * Loader for Theo during QA1_SolveHunger, placed at TheoSpawn once QA1_FixBarrier is assigned and
 * at TheoCoughingSpawn before. While the quest is assigned, not completed and his bread condition
 * is open, using Bread on him plays the barrier-mission dialog. It also removes the bread,
 * completes his condition, ticks the villager list, assigns QA1_FixBarrier and QA1_FixClock, and
 * runs SBQ_Theo_WaitingForBread. Completing his condition leads to
 * SBQ_Theo_StandingAtBarrier_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Theo_WaitingForBread_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger);
			// All three must hold; a completed quest or a delivered bread turns the behaviour off.
			return quest.Assigned && !quest.Completed && quest.HasUncompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Theo]);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger).HasCompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Theo]);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		// The bread action assigns QA1_FixBarrier, so after feeding him the spawn switches from
		// TheoCoughingSpawn to TheoSpawn on the next load.
		Actor.State.SpawnPoint = (GameController.Story.QuestMan.IsAssigned(QuestId.QA1_FixBarrier) ? "TheoSpawn" : "TheoCoughingSpawn");
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.UseIconItem = ActorId.Bread;
		parameters.OnItemDialog = DialogNames.QA1_TheoGeeftMissieSlagboom;
		parameters.ActionsOnItem.AddItemToRemove(ActorId.Bread);
		parameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_SolveHunger, new string[1] { "theo" });
		parameters.ActionsOnItem.SetChecklistItems(ActorId.ListVillagers, ActorId.Theo);
		parameters.ActionsOnItem.AddQuestToAssign(QuestId.QA1_FixBarrier);
		// This assignment is the QuestAssigned message SBQ_Theo_WaitingForBread waits for to play
		// its Impatient trigger.
		parameters.ActionsOnItem.AddQuestToAssign(QuestId.QA1_FixClock);
		Actor.State.CurrentBehaviour = typeof(SBQ_Theo_WaitingForBread).Name;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = typeof(SBQ_Theo_StandingAtBarrier_Loader).Name;
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
