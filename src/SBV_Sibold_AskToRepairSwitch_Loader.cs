/*
 * Places this actor outside the jacuzzi. While VA5_FixLeverVulcano is assigned, clicking the
 * highlighted actor plays the repair-lever dialog. Finishing that dialog makes the step ready, and
 * the use-icon-frog loader is saved next.
 */
using Lornevel.Story;

public class SBV_Sibold_AskToRepairSwitch_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_FixLeverVulcano); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_SiboldHerstelHendel); }
	}


	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		Actor.State.SpawnPoint = "SiboldOutsideJacuzziSpawn";

		// While the step is inactive, the scene and spawn point are still set, but behaviour and
		// dialog are cleared. The actor then appears without any interaction.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			Actor.State.CurrentDialog = string.Empty;
			return;
		}

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.VA5_SiboldHerstelHendel;
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Sibold_UseIconFrog_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
