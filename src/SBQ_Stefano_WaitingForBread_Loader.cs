/*
 * While Stefano's bread condition in QA1_SolveHunger is open, places him with the hunger dialog on
 * click and a Bread action. That action removes the bread, completes his condition and ticks the
 * villager list, and SBQ_Stefano_WaitingForBread runs as his behaviour. Once the condition is
 * done, he keeps his spawn with no behaviour and one-liner group 1. The next loader follows once
 * QA3_HelpWitch is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Stefano_WaitingForBread_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger);
			// Unlike the Sibold and Theo loaders, this does not check that the quest is assigned.
			return quest.HasUncompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Stefano]);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_HelpWitch);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "StefanoSpawn";
		if (!ActiveInStory)
		{
			// With the bread delivered, no behaviour runs and one-liner group 1 is used.
			Actor.State.OnelinerGroup = 1;
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.QA1_StefanoHonger;
		parameters.UseIconItem = ActorId.Bread;
		parameters.OnItemDialog = DialogNames.QA1_StefanoUseIconBrood;
		parameters.ActionsOnItem.AddItemToRemove(ActorId.Bread);
		parameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_SolveHunger, new string[1] { "stefano" });
		parameters.ActionsOnItem.SetChecklistItems(ActorId.ListVillagers, ActorId.Stefano);
		// Sets the behaviour to the subclass that enables one-liners and the Idle trigger once
		// bread arrives.
		Actor.State.CurrentBehaviour = typeof(SBQ_Stefano_WaitingForBread).Name;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Stefano_IngredientOlokIspopper_Loader";
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
