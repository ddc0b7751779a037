/// <summary>
/// Places Flip idle in the Cosmic Mountain sea with no behaviour; readiness is always false.
/// </summary>
public class SBA_Flip_StartAct5_Loader : StoryBehaviourLoader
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
		this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		this.Actor.State.SpawnPoint = "FlipCosmicSeaIdleSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
