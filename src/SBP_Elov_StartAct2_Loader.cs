/// <summary>
/// Places Elov at the Ndoto Koloni spawn without a behaviour. It moves on to the greenhouse loader
/// as soon as the fingerprint letter is in the backpack or the fingerprints dialog has finished, so
/// either of these steps lets it advance.
/// </summary>
public class SBP_Elov_StartAct2_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_Elov_InTheGreenHouse_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// ready if we have the fingerprints for discovering Wasilango or received fingerprints.
			return GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.LetterWithFingerprints)
				|| GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints);
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "ElovLyciaSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
