/*
 * Places this actor at the volcano and never advances. Until VA3_FindAudio is completed, clicking
 * the highlighted actor plays the VA5_VulkamaCocktailLavaStromen dialog under the tape-giving
 * behaviour.
 */
using Lornevel.Story;

public class SBV_VulkamaCocktail_VulcanoFixed_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.VA3_FindAudio); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieVolcano;
		Actor.State.SpawnPoint = "VulkamaCocktail";

		if (ActiveInStory)
		{
			var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.HighlightOnStart = true;
			parameters.DisableHighlightOnDialog = true;
			parameters.OnClickDialog = DialogNames.VA5_VulkamaCocktailLavaStromen;
			parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			Actor.State.CurrentBehaviour = "SBV_VulkamaCocktail_VulcanoFixed";
		}
		else
		{
			// Once the audio quest is completed, the actor stays in place without any behaviour.
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
