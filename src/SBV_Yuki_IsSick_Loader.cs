using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Has Yuki ask for vitamins once the petrol quest is assigned. The click dialog assigns
/// VA1_FindVitamins. That satisfies IsReadyForNextBehaviour and moves the chain to the
/// vitamins-waiting loader.
/// </summary>
public class SBV_Yuki_IsSick_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_FindVitamins);
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointYuki";
		// Before the petrol quest exists, the scene and spawn point are written but Yuki has no
		// behaviour.
		if (!ActiveInStory) {
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.HighlightOnStart = true;
		param.DisableHighlightOnDialog = true;
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.OnClickDialog = DialogNames.VA1_YukiGeeftMissieVitaminen;
		// The readiness check depends on exactly this assignment.
		param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_FindVitamins);
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Yuki_WaitForVitamins_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
