/// <summary>
/// Keeps Madame Q idle in her office at the rubble-free spawn with no behaviour until the story
/// reaches act 4 or later.
/// </summary>
public class SBA_MadameQ_DoneTrainingDragon_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_MadameQ_StartAct4_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }		
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "QWorkSpawnWithoutRubblePile";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
