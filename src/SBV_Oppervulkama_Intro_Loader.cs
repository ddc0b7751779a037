/*
 * First switch-room step for this actor, and it is always active. Clicking the highlighted actor
 * plays the introduction dialog, which assigns both VA5_TurnOnVulcano and VA5_TakePictureDam. The
 * use-icon-picture loader is saved next.
 */
using Lornevel.Story;

public class SBV_Oppervulkama_Intro_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return true; }
	}

	public override bool IsReadyForNextBehaviour
	{
		// Only the first quest is checked, since both quests are assigned by the same dialog
		// actions.
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_TurnOnVulcano); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwitchRoom;
		Actor.State.SpawnPoint = "OppervulkamaSpawn";

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.VA5_OppervulkamaKennismaking;
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA5_TurnOnVulcano);
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA5_TakePictureDam);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Oppervulkama_UseIconPicture_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
