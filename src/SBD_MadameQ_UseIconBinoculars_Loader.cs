/*
 * Activates once the request dialog has finished, placing MadameQ at DierieMission in the Q office
 * scene with no dialog. It is ready when the binoculars quest is completed. The next loader is the
 * tribune, and the state is saved immediately.
 */
using Lornevel.Story;

public class SBD_MadameQ_UseIconBinoculars_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_MQStrengEnVraagVerrekijker); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ReturnBinoculars); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "DierieMission";
		Actor.State.CurrentBehaviour = "SBD_MadameQ_UseIconBinoculars";
		Actor.State.CurrentDialog = string.Empty;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBD_MadameQ_Tribune_Loader";

		var request = new StateSaveRequest(Actor.State);
		request.Execute();
	}
}
