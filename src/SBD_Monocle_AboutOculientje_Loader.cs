/*
 * Always active, placing Monocle at MonocleSpawn in the Act 5 scene. It is ready once the dialog
 * named NoodzaakVerrekijker has finished. The next loader is the detect-player one, and the state
 * is saved immediately.
 */
using Lornevel.Story;

public class SBD_Monocle_AboutOculientje_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return true; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_NoodzaakVerrekijker); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
		Actor.State.SpawnPoint = "MonocleSpawn";
		Actor.State.CurrentBehaviour = "SBD_Monocle_AboutOculientje";
		Actor.State.CurrentDialog = string.Empty;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBD_Monocle_DetectPlayer_Loader";

		var request = new StateSaveRequest(Actor.State);
		request.Execute();
	}
}
