/// <summary>
/// Places the donkey at its Jangwa spawn. While the cocktail quest is open, it runs the waiting
/// behaviour with a click dialog and the cocktail as use item, and using the item does not force
/// the loader. Once the quest is completed, no behaviour is set. Act 3 or later leads to the
/// act-three loader.
/// </summary>
public class SBP_DonkeyDenzell_WaitingForCocktail_Loader : StoryBehaviourLoader {
	
	protected override string NextStoryStateLoader {
		get {
			return "SBP_DonkeyDenzell_StartAct3_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.CurrentAct > 2;
		}
	}

	protected override bool ActiveInStory {
		get {
			return ! QuestMan.IsCompleted(QuestId.PA2_MakeJangwaCocktailDenzell);
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "DonkeyDenzellSpawn";
		if (ActiveInStory) {
			var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.OnClickDialog = DialogNames.PA2_DonkeyDenzellOnClickJangwaCocktail;
			parameters.UseIconItem = Lornevel.Story.ActorId.Cocktail;
			parameters.ForceLoaderOnItem = false;
			Actor.State.CurrentBehaviour = "SBP_DonkeyDenzell_WaitingForCocktail";
		} else { //fallback
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
