/*
 * Always-active loader that places Clea at the pink-fog spawn with the pink-fog dialog on click,
 * highlighted only until that dialog is finished. When the cow's milk-mission dialog is finished,
 * it hands over to SBQ_Clea_IngredientTheetox_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Clea_PinkFog_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_KoeKlaraGeeftMissieMelk);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "CleaPinkFogSpawn";
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.QA2_CleaRozeMist;
		// Both highlight flags take one value: true before QA2_CleaRozeMist is finished, false
		// after, so a later visit shows no highlight.
		bool highlight = (parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_CleaRozeMist));
		parameters.DisableHighlightOnDialog = highlight;
	}

	public override void SetNextStoryState()
	{
		// typeof(...).Name keeps the stored loader name in step with the class name, unlike a
		// string literal.
		Actor.State.Loader = typeof(SBQ_Clea_IngredientTheetox_Loader).Name;
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
