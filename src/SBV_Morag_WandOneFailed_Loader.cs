using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Has Morag explain that the first wand failed and ask for another. Clicking her plays that
/// dialog, and finishing it makes this loader ready. The same check activates the second-wand
/// loader.
/// </summary>
public class SBV_Morag_WandOneFailed_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// Ready on dialog completion alone, no quest state involved.
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA1_MoragFailEnMissieStokje);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointMorag";
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.HighlightOnStart = true;
		param.DisableHighlightOnDialog = true;
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.OnClickDialog = DialogNames.VA1_MoragFailEnMissieStokje;
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Morag_WaitingForWandTwo_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
