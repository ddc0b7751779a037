/*
 * Places Elov at the Cyrimex school spawn without a behaviour. Once the fingerprints dialog has
 * finished, it moves on to the loader in which Elov hands out the wasilango analysis quest.
 */
using Lornevel.Story;

public class SBP_Elov_InTheGreenHouse_Loader : StoryBehaviourLoader {
	
	protected override string NextStoryStateLoader {
		get {
			return "SBP_Elov_WantsYouToAnalyseWasilango_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// ready if the forcefield screening is finished => FF blocked, fingerprints received
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints);
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
		Actor.State.SpawnPoint = "ElovSpawn";
		Actor.State.CurrentBehaviour  = string.Empty;
	}
}
