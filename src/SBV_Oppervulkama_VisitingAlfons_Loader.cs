/*
 * Places this actor in the lava village with no behaviour until VA5_FillFueltank completes. The
 * next loader is named through NextStoryStateLoader rather than set in SetNextStoryState.
 */
using Lornevel.Story;

public class SBV_Oppervulkama_VisitingAlfons_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBV_Oppervulkama_OnParty_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.VA5_FillFueltank); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
		Actor.State.SpawnPoint = "AlfredSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
