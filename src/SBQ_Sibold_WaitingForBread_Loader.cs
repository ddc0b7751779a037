/*
 * Loader for Sibold waiting for bread during QA1_SolveHunger. While the quest is assigned and his
 * bread condition is open, using Bread on him plays a dialog, removes the bread, completes the
 * condition and ticks him on the villager list. It advances to
 * SBQ_Sibold_A1MissionScrapIron_Loader only when that condition is completed and QA1_FixBarrier is
 * assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Sibold_WaitingForBread_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger);
			// Sibold's condition name is looked up through BreadGetters by his ActorId.
			return quest.Assigned && quest.HasUncompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Sibold]);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			QuestManager questMan = GameController.Story.QuestMan;
			Quest quest = questMan.GetQuest(QuestId.QA1_SolveHunger);
			// Both are needed: delivered bread alone does not advance while QA1_FixBarrier is
			// unassigned.
			return quest.HasCompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Sibold]) && questMan.IsAssigned(QuestId.QA1_FixBarrier);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "SiboldSpawn";
		// When inactive, he keeps his scene and spawn point but gets no behaviour.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.UseIconItem = ActorId.Bread;
		parameters.OnItemDialog = DialogNames.QA1_SiboldUseIconBrood;
		parameters.ActionsOnItem.AddItemToRemove(ActorId.Bread);
		// The literal "sibold" names the condition to complete, while the checks above look it up
		// through BreadGetters, so the two must name the same condition.
		parameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_SolveHunger, new string[1] { "sibold" });
		parameters.ActionsOnItem.SetChecklistItems(ActorId.ListVillagers, ActorId.Sibold);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = typeof(SBQ_Sibold_A1MissionScrapIron_Loader).Name;
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
