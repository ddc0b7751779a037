using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Waits for Speurneus to receive incense, and only once VA1_LureSchipHamster is assigned. Using
/// the Incense item removes it and plays the incense use dialog. The end of that dialog both makes
/// this loader ready and sets the incense flag in SBV_IncenseSpot.
/// </summary>
public class SBV_Sp0rn0s_WaitingForIncense_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_LureSchipHamster);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA1_SpeurneusUseIconWierook);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointSpeurneus";
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		// A plain click only gives feedback about the incense and does not advance anything.
		param.OnClickDialog = DialogNames.VA1_SpeurneusFeedbackWierook;
		param.HighlightOnStart = false;
		param.UseIconItem = ActorId.Incense;
		param.OnItemDialog = DialogNames.VA1_SpeurneusUseIconWierook;
		param.ActionsOnItem.AddItemToRemove(ActorId.Incense);
		param.ForceLoaderOnItem = true;
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Sp0rn0s_WaitingForFirestones_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
