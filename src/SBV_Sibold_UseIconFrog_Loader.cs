/*
 * Step that becomes active once the VA5_FrogMeditation dialog has finished. Clicking replays the
 * repair-lever dialog. Using the zen frog plays its own dialog, removes the item and completes the
 * FixedLeverVulcano condition.
 */
using Lornevel.Story;

public class SBV_Sibold_UseIconFrog_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_FrogMeditation); }
	}

	public override bool IsReadyForNextBehaviour
	{
		// Readiness depends on the item dialog, not the quest, so finishing the frog hand-over
		// moves this actor on to the meditating loader.
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_SiboldUseIconZenkikker); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		Actor.State.SpawnPoint = "SiboldOutsideJacuzziSpawn";

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.VA5_SiboldHerstelHendel;
		parameters.OnItemDialog = DialogNames.VA5_SiboldUseIconZenkikker;
		parameters.UseIconItem = ActorId.ZenFrog;
		parameters.ActionsOnItem.AddItemToRemove(ActorId.ZenFrog);
		parameters.ActionsOnItem.SetConditionToComplete(QuestId.VA5_FixLeverVulcano, QuestConditions.VA5_FixLeverVulcano.FixedLeverVulcano);

		Actor.State.CurrentBehaviour = "SBV_Sibold_UseIconFrog";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Sibold_Meditating_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}	
}
