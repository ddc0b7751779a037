/// <summary>
/// Kuurkweker waits in the aquatic lab with no behaviour until the story reaches act 5. The check
/// is for act 5 or later.
/// </summary>
public class SBA_Kuurkweker_DoneAnalysing_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Kuurkweker_StartAct5_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 5; } }	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		Actor.State.SpawnPoint = "KuurkwekerSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
