/*
 * Swamp step that is always active, where clicking the highlighted actor plays the
 * VA5_YukiLavaStromen dialog. No behaviour name is set here, and the step never advances, so
 * SetNextStoryState stays empty.
 */
using Lornevel.Story;

public class SBV_Yuki_VulcanoFixed_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return true; }
	}
	
	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointYuki";

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = DialogNames.VA5_YukiLavaStromen;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
	
	public override void SetNextStoryState()
	{
		//leave empty
	}
}
