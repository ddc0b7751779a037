/// <summary>
/// Sits the actor at an ice-world spawn running the NeedsASweater behaviour. It is highlighted on
/// start until its click dialog opens. Once that dialog has finished, it advances to the
/// waiting-for-sweater loader.
/// </summary>
public class SBA_Kwicky_NeedsASweater_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_Kwicky_WaitingForSweater_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_KwickyNeedsSweater);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "KwickyIceWallIdle_SittingSpawn";

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;

		parameters.OnClickDialog = DialogNames.AA4_KwickyNeedsSweater;
		// Requests a forced loader check on the click dialog, which is how readiness gets
		// re-evaluated because this loader registers no listener of its own.
		parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
		Actor.State.CurrentBehaviour = GlobalNames.SBA_Kwicky_NeedsASweater;
	}
}
