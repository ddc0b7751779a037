/*
 * Puts the cow at her spawn in the land scene with a highlighted default behaviour whose click
 * dialog hands out the milk mission. That dialog assigns the help quest, gives the recipe item and
 * uses the ForceLoader evaluation. The loader counts as ready once that same dialog has finished.
 * The next loader stored is the theetox use-icon one.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Klara_GiveMissionMilk_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return true; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_KoeKlaraGeeftMissieMelk); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieLand;
		Actor.State.SpawnPoint = "CowKlaraSpawn";

		var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = true;
		behaviourParameters.OnClickDialog = DialogNames.QA2_KoeKlaraGeeftMissieMelk;
		behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_HelpCowKlara);
		behaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.RecipeTheetox);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Klara_UseIconTheetox_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
