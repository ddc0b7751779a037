/// <summary>
/// Places Pebbles idle on the plastic beach of Cosmic Mountain with no behaviour; readiness is
/// always false.
/// </summary>
public class SBA_AtlanticPuffinPebbles_StartAct5_Loader : StoryBehaviourLoader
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
		this.Actor.State.SpawnPoint = "PebbelsPlasticBeachIdleSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
