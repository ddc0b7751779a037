using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Has Speurneus give the father mission once the petrol quest is assigned. The click dialog hands
/// over the incense list and a cinnamon stick, and assigns two quests. VA1_HelpSpeurneusDad makes
/// this loader ready. VA1_LureSchipHamster makes the next loader, the incense wait, active.
/// </summary>
public class SBV_Sp0rn0s_LookingForFather_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_HelpSpeurneusDad);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointSpeurneus";
		// Before the petrol quest exists, Speurneus has no behaviour.
		if (!ActiveInStory) {
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.HighlightOnStart = true;
		param.DisableHighlightOnDialog = true;
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.OnClickDialog = DialogNames.VA1_SpeurneusGeeftMissieVader;
		param.ActionsOnDialog.AddItemToGive(ActorId.ListIncenseParts);
		param.ActionsOnDialog.AddItemToGive(ActorId.CinnamonStick);
		// This assignment is what SBV_Sp0rn0s_WaitingForIncense_Loader uses as its ActiveInStory
		// check.
		param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_LureSchipHamster);
		param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_HelpSpeurneusDad);
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Sp0rn0s_WaitingForIncense_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
