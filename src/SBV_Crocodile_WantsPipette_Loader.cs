/*
 * Always-active crocodile state that highlights him and plays the pipette mission dialog on click,
 * with no item involved. Finishing that dialog makes him ready, and the next step stores the
 * waiting-for-pipette loader and saves.
 */
using Lornevel.Story;

public class SBV_Crocodile_WantsPipette_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return true; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA1_KrokodilGeeftMissiePipet); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointCrocodile";

		var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnClickDialog = DialogNames.VA1_KrokodilGeeftMissiePipet;
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.HighlightOnStart = true;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Crocodile_WaitingForPipette_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
