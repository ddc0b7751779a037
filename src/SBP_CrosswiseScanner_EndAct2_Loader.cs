/// <summary>
/// Last step for the scanner: it stays at its spawn with no behaviour.
/// </summary>
public class SBP_CrosswiseScanner_EndAct2_Loader : StoryBehaviourLoader {

	public override bool IsReadyForNextBehaviour {
		get {
			// never ready, because this will be the last loader for this prop
			return false;
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "CrosswiseScannerSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
