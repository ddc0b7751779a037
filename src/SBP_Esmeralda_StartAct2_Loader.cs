/// <summary>
/// Holds Esmeralda at the Jangwa spawn with no behaviour until the story is in act 3 or later, then
/// hands over to the act-three loader.
/// </summary>
public class SBP_Esmeralda_StartAct2_Loader : StoryBehaviourLoader {

	public override bool IsReadyForNextBehaviour {
		get {
			// ready if we are in the next act
			return GameController.Story.CurrentAct > 2;
		}
	}

	protected override string NextStoryStateLoader {
		get {
			return "SBP_Esmeralda_StartAct3_Loader";
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "EsmeraldaSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
