using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Waits for firestones after the incense has been placed. A click replays the incense dialog.
/// Using a FireStone removes it and plays the firestone dialog. Finishing that dialog makes the
/// loader ready and hands off to the gatekeeper, and the same dialog end lights the smoke in
/// SBV_IncenseSpot.
/// </summary>
public class SBV_Sp0rn0s_WaitingForFirestones_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			// The readiness dialog is the OnItemDialog below, so only using a firestone can
			// advance this loader.
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA1_SpeurneusUseIconVuurstenen);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointSpeurneus";
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnClickDialog = DialogNames.VA1_SpeurneusUseIconWierook;
		param.HighlightOnStart = false;
		param.UseIconItem = ActorId.FireStone;
		param.ActionsOnItem.AddItemToRemove(ActorId.FireStone);
		param.OnItemDialog = DialogNames.VA1_SpeurneusUseIconVuurstenen;
		param.ForceLoaderOnItem = true;
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Sp0rn0s_Gatekeeper_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
