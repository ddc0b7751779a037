using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Keeps Speurneus at the swamp gate with a highlighted gatekeeper dialog on click. No item or
/// dialog action here advances the story. The loader becomes ready only when VA1_LureSchipHamster
/// is completed, and then hands off to the lava-village intro loader.
/// </summary>
public class SBV_Sp0rn0s_Gatekeeper_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointSpeurneus";
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.HighlightOnStart = true;
		param.DisableHighlightOnDialog = true;
		param.OnClickDialog = DialogNames.VA1_SpeurneusGatekeeper;
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Sp0rn0s_IntroLavaVillage_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
