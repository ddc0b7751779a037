/// <summary>
/// Places the scanner at its Ndoto Koloni spawn running the building behaviour, and hands over to
/// the waiting-for-wasilango loader once the build quest is completed.
/// </summary>
public class SBP_CrosswiseScanner_GettingBuild_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_CrosswiseScanner_WaitingForWasilango_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsCompleted(QuestId.PA2_BuildCrosswiseScanner);
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "CrosswiseScannerSpawn";
		Actor.State.CurrentBehaviour = "SBP_CrosswiseScanner_GettingBuild";
	}
}
