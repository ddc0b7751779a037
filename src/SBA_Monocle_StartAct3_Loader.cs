/// <summary>
/// Keeps Monocle idle in the classroom at the Oculientje idle spawn with no behaviour. From act 4
/// on it is ready for its act 4 loader.
/// </summary>
public class SBA_Monocle_StartAct3_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Monocle_StartAct4_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
		Actor.State.SpawnPoint = "OculientjeClassroomIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}	
}
