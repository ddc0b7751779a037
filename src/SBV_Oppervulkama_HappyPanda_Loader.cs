/*
 * Switch-room step where clicking the highlighted actor plays the VA5_AlfredExcuses dialog. When
 * that dialog has finished, the step is ready and the visiting-Alfons loader is saved as the next
 * one.
 */
using Lornevel.Story;

public class SBV_Oppervulkama_HappyPanda_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_AlfredExcuses); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwitchRoom;
		Actor.State.SpawnPoint = "OppervulkamaSwitchSpawn";

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = DialogNames.VA5_AlfredExcuses;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Oppervulkama_VisitingAlfons_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
