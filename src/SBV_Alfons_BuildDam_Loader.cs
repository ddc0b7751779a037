/// <summary>
/// Gives Alfons the dam mission: clicking him plays a dialog that assigns both the dam quest and
/// the rock-collection quest and turns his highlight off. The dialog assigns the very quest that
/// readiness checks and then forces a loader check, so finishing it moves him to the rock-waiting
/// loader with the new state saved.
/// </summary>
public class SBV_Alfons_BuildDam_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return true; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_CollectRocksForDam); } }

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "AlfonsSpawn";
		Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;

		var behaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

		behaviourParameters.OnClickDialog = DialogNames.VA3_AlfonsGeeftMissieDam;
		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = true;
		behaviourParameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;

		behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_BuildDam);
		behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_CollectRocksForDam);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Alfons_WaitingForRocks_Loader";

		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}

}
