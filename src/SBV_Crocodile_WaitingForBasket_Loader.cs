/*
 * Crocodile state waiting for the basket: using the basket item on him removes it, plays the
 * basket dialog and completes the basket condition of VA1_GetCrocodileTears. Once that quest has
 * one or more completed conditions, the wants-to-get-scrubbed loader takes over.
 */
using Lornevel.Story;

public class SBV_Crocodile_WaitingForBasket_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return true; }
	}

	public override bool IsReadyForNextBehaviour
	{
		// This counts completed conditions rather than naming one, so any single completed
		// condition of the tears quest, at 1 or more, ends this state.
		get { return GameController.Story.QuestMan.GetQuest(QuestId.VA1_GetCrocodileTears).NbCompletedConditions >= 1; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointCrocodile";

		var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnClickDialog = DialogNames.VA1_KrokodilGeeftMissieMand;
        param.ForceLoaderOnItem = true;
		param.UseIconItem = ActorId.CrocodileBasket;
		param.ActionsOnItem.AddItemToRemove(ActorId.CrocodileBasket);
        param.OnItemDialog = DialogNames.VA1_KrokodilUseIconMand;
        param.OnClickDialog = DialogNames.VA1_KrokodilGeeftMissieMand;
		param.ActionsOnItem.SetConditionsToComplete(QuestId.VA1_GetCrocodileTears, QuestConditions.VA1_GetCrocodileTears.CrocodileBasket);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Crocodile_WantsToGetScrubbed_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
