/// <summary>
/// Keeps the actor idle at the screen spawn in the office scene until the reversed rain dance quest
/// is completed, then moves it to the gone state.
/// </summary>
public class SBA_Kosmon_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Kosmon_IsGone_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA2_LearnReversedRainDance); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		Actor.State.SpawnPoint = "KosmonDirecteursBureauScreenIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
