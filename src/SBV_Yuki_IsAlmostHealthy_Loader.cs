using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Has Yuki give the fire cocktail mission. Clicking her plays the mission dialog, which assigns
/// VA1_MakeFirecocktailYuki and gives the recipe. The loader becomes ready once that quest is
/// assigned and then hands off to the shake-waiting loader.
/// </summary>
public class SBV_Yuki_IsAlmostHealthy_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// Becomes true through the quest assignment in ActionsOnDialog below, so finishing the
			// click dialog is the trigger.
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_MakeFirecocktailYuki);

		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointYuki";
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.HighlightOnStart = true;
		param.DisableHighlightOnDialog = true;
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.OnClickDialog = DialogNames.VA1_YukiGeeftMissieVuurcocktail;
		param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_MakeFirecocktailYuki);
		param.ActionsOnDialog.AddItemToGive(ActorId.RecipeFireCocktail);
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Yuki_WaitForShake_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
