/*
 * Lets the cow accept power food until the power food quest is complete. A click replays the
 * mission dialog. Using the item plays its own dialog, removes the power food and completes the
 * quest condition. Readiness does not depend on this quest: it waits for the later witch quest to
 * be assigned, so the cow can stay without a behaviour in between.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Klara_UseIconPowerFood_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.QA2_MakePowerFood); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_HelpWitch); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieLand;
		Actor.State.SpawnPoint = "CowKlaraSpawn";

		// Scene and spawn are written before this check, so the cow keeps her place after the
		// quest completes and only her behaviour is cleared.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		behaviourParameters.OnClickDialog = DialogNames.QA2_KoeKlaraUseIconKleurEnMissie;
		behaviourParameters.OnItemDialog = DialogNames.QA2_KoeKlaraUseIconKrachtvoer;
		behaviourParameters.UseIconItem = ActorId.PowerFood;
		behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.PowerFood);
		// If this condition completes the quest, ActiveInStory turns false and the next
		// SetActiveStoryState call takes the early return.
		behaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA2_MakePowerFood, QuestConditions.QA2_MakePowerFood.MadePowerFood);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Klara_IngredientOlokIspopper_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
