/*
 * Keeps Clea at the pink-fog spawn in the village. Until a cucumber is in the backpack or the cow
 * quest is completed, clicking her plays a dialog whose action gives the player a cucumber. The
 * next loader follows once QA3_HelpWitch is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Clea_IngredientTheetox_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// Active only when the backpack has no Cucumber and QA2_HelpCowKlara is not completed;
			// either one makes this false.
			if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Cucumber))
			{
				return !GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpCowKlara);
			}
			return false;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_HelpWitch);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "CleaPinkFogSpawn";
		// When inactive, the scene and spawn point stay set but the behaviour is cleared.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = DialogNames.QA2_CleaIngredientTheetox;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		// The cucumber given here makes ActiveInStory false on its next check, so the dialog offer
		// does not repeat.
		parameters.ActionsOnDialog.AddItemToGive(ActorId.Cucumber);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Clea_IngredientOlokIspopper_Loader";
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
