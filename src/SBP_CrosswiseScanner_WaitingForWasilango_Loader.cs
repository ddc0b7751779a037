/// <summary>
/// Places the scanner at its spawn. Until the scanner has stored that it holds a wasilango, it runs
/// the waiting behaviour, which takes the wasilango as use item, removes it from the backpack and
/// forces the loader. After that no behaviour is set. Completing the analyse quest leads on to the
/// end-of-act-two loader.
/// </summary>
public class SBP_CrosswiseScanner_WaitingForWasilango_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_CrosswiseScanner_EndAct2_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsCompleted(QuestId.PA2_AnalyseWasilango);
		}
	}

	protected override bool ActiveInStory {
		get {
			return !SBP_CrosswiseScanner_WaitingForWasilango.HasWasilango;
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "CrosswiseScannerSpawn";
		if (ActiveInStory) {
			DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.UseIconItem = Lornevel.Story.ActorId.Wasilango;
			// cleanup wasilango from backpack
			parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.Wasilango);
			parameters.ForceLoaderOnItem = true;
			Actor.State.CurrentBehaviour = "SBP_CrosswiseScanner_WaitingForWasilango";
		} else { //fallback
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
