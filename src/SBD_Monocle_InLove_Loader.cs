/*
 * Places Monocle according to story progress: in the educa scene with the in-love behaviour once
 * the IntroOculientje dialog is done, and otherwise in the corridor with no behaviour. When the
 * story moves on, it clears the loader, dialog and behaviour and returns Monocle to the corridor.
 * Each change is saved immediately.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_Monocle_InLove_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Moves on once the RobotsInLove dialog has finished.
	/// </summary>
	public override bool IsReadyForNextBehaviour {	get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.RobotsInLove); } }
	protected override bool ActiveInStory {
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroOculientje); }
	}

	public override void SetActiveStoryState ()
	{
		if (ActiveInStory) {
			Actor.State.CurrentScene = GlobalNames.EducaSceneName;
			Actor.State.SpawnPoint = "MonocleLoveSpawn";
			Actor.State.CurrentBehaviour = "SBD_Monocle_InLove";
		}
		else {
			Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
			Actor.State.SpawnPoint = "nav14";
			Actor.State.CurrentBehaviour = string.Empty;
		}
		StateSaveRequest.SaveState(Actor.State);
	}

	public override void SetNextStoryState ()
	{
		Actor.State.Loader = string.Empty;
		Actor.State.CurrentDialog = string.Empty;
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		Actor.State.SpawnPoint = "nav14";
		Actor.State.CurrentBehaviour = string.Empty;
		Actor.State.CurrentBehaviourState = string.Empty;
		StateSaveRequest.SaveState(Actor.State);
	}
}
