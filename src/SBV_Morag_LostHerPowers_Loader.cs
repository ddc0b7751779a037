using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Has Morag hand out the help-Morag mission once the petrol quest is assigned. Clicking her plays
/// the mission dialog, and that dialog assigns VA1_HelpMorag. This satisfies
/// IsReadyForNextBehaviour, so the loader check moves the chain on to the first-wand wait.
/// </summary>
public class SBV_Morag_LostHerPowers_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_HelpMorag);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointMorag";
		// Before the petrol quest exists, Morag stays in the swamp with no behaviour.
		if (!ActiveInStory) {
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.HighlightOnStart = true;
		param.DisableHighlightOnDialog = true;
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.OnClickDialog = DialogNames.VA1_MoragGeeftMissieKrachten;
		// This assignment is the only step in this loader that makes IsReadyForNextBehaviour true.
		param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_HelpMorag);
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Morag_WaitingForWandOne_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
