using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Has Yuki ask for a sushi pie once the vitamins quest is completed. Her click dialog assigns the
/// combined pie-and-shake quest and the sushi pie quest, and gives the pie recipe. The combined
/// quest's assignment makes this loader ready and moves it to the pie-waiting loader.
/// </summary>
public class SBV_Yuki_IsStillSick_Loader : StoryBehaviourLoader {
	protected override bool ActiveInStory {
		get {
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_FindVitamins);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_MakePieAndShakeForYuki); 
		}
	}

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointYuki";
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.HighlightOnStart = true;
		param.DisableHighlightOnDialog = true;
		param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		param.OnClickDialog = DialogNames.VA1_YukiGeeftMissieSushitaart;
		// This assignment alone satisfies IsReadyForNextBehaviour; the second assignment is not
		// checked here.
		param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_MakePieAndShakeForYuki);
		param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_MakeSushipieYuki);
		param.ActionsOnDialog.AddItemToGive(ActorId.RecipeSushiPie);
	}

	public override void SetNextStoryState() {
		Actor.State.Loader = "SBV_Yuki_WaitForPie_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
