/*
 * Places the donkey, highlighted, at its Jangwa spawn with a click dialog that assigns the
 * cocktail quest, gives the recipe and forces the loader. Readiness only needs the quest to be
 * assigned, so that forced check moves straight on to the waiting-for-cocktail loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_DonkeyDenzell_WantsYouToMakeAJangwaCocktail_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_DonkeyDenzell_WaitingForCocktail_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsAssigned(QuestId.PA2_MakeJangwaCocktailDenzell);
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "DonkeyDenzellSpawn";
		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.PA2_DonkeyDenzellGivesQuestJangwaCocktail;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_MakeJangwaCocktailDenzell);
		parameters.ActionsOnDialog.AddItemToGive (Lornevel.Story.ActorId.JangwaCocktailRecipe);
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
}
