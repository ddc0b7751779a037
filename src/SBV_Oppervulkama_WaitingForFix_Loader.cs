/*
 * Switch-room step that is active while VA5_FixLeverVulcano is assigned. The actor is not
 * highlighted, but clicking still replays the mission dialog. When the lever quest completes, the
 * step is ready and the happy-panda loader is saved next.
 */
using Lornevel.Story;

public class SBV_Oppervulkama_WaitingForFix_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_FixLeverVulcano); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FixLeverVulcano); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwitchRoom;
		Actor.State.SpawnPoint = "OppervulkamaSwitchSpawn";

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = false;
		parameters.OnClickDialog = DialogNames.VA5_OppervulkamaGeeftMissieSchakelaar;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Oppervulkama_HappyPanda_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
