/// <summary>
/// Places the baby dragon at its spawn in the classroom scene with no behaviour; it is never ready
/// to advance.
/// </summary>
public class SBA_BabyDragon_BackHome_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}
	
	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
		this.Actor.State.SpawnPoint = "DragonBabySpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}	
}
