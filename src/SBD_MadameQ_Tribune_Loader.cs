/*
 * Activates once the binoculars quest is completed, placing MadameQ at MadameQSpawn in the circus
 * scene with the report dialog. It is ready when that dialog has finished.
 */
using Lornevel.Story;

public class SBD_MadameQ_Tribune_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ReturnBinoculars); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_UseIconRapport); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct3CircusSceneName;
		Actor.State.SpawnPoint = "MadameQSpawn";
		Actor.State.CurrentBehaviour = "SBD_MadameQ_Tribune";
		Actor.State.CurrentDialog = DialogNames.DA5_UseIconRapport;
	}

	public override void SetNextStoryState()
	{
		// Clears the loader and switches to the dancing behaviour at the same scene and spawn with
		// no dialog, then saves.
		Actor.State.Loader = string.Empty;
		Actor.State.CurrentScene = GlobalNames.DierieAct3CircusSceneName;
		Actor.State.SpawnPoint = "MadameQSpawn";
		Actor.State.CurrentBehaviour = "SBD_MadameQ_Dancing";
		Actor.State.CurrentDialog = string.Empty;

		var request = new StateSaveRequest(Actor.State);
		request.Execute();
	}
}
