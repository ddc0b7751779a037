/*
 * Always-active Alfie state in which using the softener sash on him removes it, plays a done
 * dialog and completes the VA1_WashLaundry condition. Completion of that quest hands over to the
 * wants-normal-clothes-again loader. It also sets a custom behaviour by name.
 */
using Lornevel.Story;

public class SBV_Alfie_WaitingForWashedClothes_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return true; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_WashLaundry); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointAlfie";

		var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnClickDialog = DialogNames.VA1_AlfieGeeftMissieProper;
        param.OnItemDialog = DialogNames.VA1_AlfieMissieWasDone;
		param.ForceLoaderOnItem = true;
		param.UseIconItem = ActorId.SoftnerSash;
		param.ActionsOnItem.AddItemToRemove(ActorId.SoftnerSash);
		param.ActionsOnItem.SetConditionsToComplete(QuestId.VA1_WashLaundry, QuestConditions.VA1_WashLaundry.SoftnerSash);

		// Names the SBV_Alfie_WaitingForWashedClothes behaviour, whose item-picked hook fires the
		// washed-clothes button action.
		Actor.State.CurrentBehaviour = "SBV_Alfie_WaitingForWashedClothes";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Alfie_WantsNormalClothesAgain_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
