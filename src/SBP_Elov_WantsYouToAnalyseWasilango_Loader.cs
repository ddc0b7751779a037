/*
 * Places Elov, highlighted, at the watering spawn in the Cyrimex school. The click dialog assigns
 * the wasilango analysis quest and forces the loader, which finds the quest assigned and moves on
 * to the waiting-for-telepolser loader.
 */
using Lornevel.Story;

public class SBP_Elov_WantsYouToAnalyseWasilango_Loader : StoryBehaviourLoader {

	protected override string NextStoryStateLoader {
		get {
			return "SBP_Elov_WaitingForTelepolser_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsAssigned(QuestId.PA2_AnalyseWasilango);
		}
	}

	public override void SetActiveStoryState () {
		Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
		Actor.State.SpawnPoint = "ElovWateringSpawn";
		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.OnClickDialog = DialogNames.PA2_ElovGivesQuestAnalyseWasilango;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_AnalyseWasilango);
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}
}
