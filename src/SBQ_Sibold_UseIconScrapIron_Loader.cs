/*
 * Sibold collects scrap iron for the find-scrap-iron quest through a quest-items receiver
 * behaviour. A click replays the mission dialog and the scrap-iron item is the use icon. Feedback
 * and completion dialogs are configured, and completing the quest gives the power item. Active and
 * ready are exact opposites on that quest's completion. The statue-repair loader is the next one
 * saved.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Sibold_UseIconScrapIron_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.QA2_FindScrapIron); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_FindScrapIron); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "SiboldSpawn";
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var behaviourParameters = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
		behaviourParameters.QuestItem = QuestId.QA2_FindScrapIron;
		behaviourParameters.UseIconItem = ActorId.ScrapIron;
		behaviourParameters.OnClickDialog = DialogNames.QA2_SiboldGeeftMissieIjzer;
		behaviourParameters.OnQuestCompleteDialog = DialogNames.QA2_SiboldUseIconIjzer;
		behaviourParameters.FeedbackDialog = DialogNames.QA2_SiboldIjzerFeedback;
		behaviourParameters.ActionsOnQuestCompleted.AddItemToGive(ActorId.Power);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Sibold_RepairStatue_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
