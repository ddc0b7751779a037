/// <summary>
/// Bettina waits at the dream machine spawn until act three begins.
/// </summary>
public class SBP_Bettina_StartAct2_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_Bettina_StartAct3_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// ready if DR machine is finished and new act has started
			return GameController.Story.CurrentAct > 2;
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "BettinaDreamMachineSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
		
}
