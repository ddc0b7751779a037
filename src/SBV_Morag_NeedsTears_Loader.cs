using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Has Morag ask for crocodile tears. Readiness depends on the same dialog that clicking her plays.
/// Finishing that dialog once is therefore enough to move on to the tears-waiting loader.
/// </summary>
public class SBV_Morag_NeedsTears_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// A check on whether the dialog has finished, not on quest state. Clicking and then
			// closing the dialog is the whole trigger.
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA1_MoragGeeftMissieTranen);

		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointMorag";
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.HighlightOnStart = true;
		param.DisableHighlightOnDialog = true;
		param.OnClickDialog = DialogNames.VA1_MoragGeeftMissieTranen;
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Morag_WaitingForTears_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
