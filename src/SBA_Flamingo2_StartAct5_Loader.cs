/// <summary>
/// Places flamingo two at its dancing spawn on the Cosmic Mountain stage with no behaviour;
/// readiness is always false.
/// </summary>
public class SBA_Flamingo2_StartAct5_Loader : StoryBehaviourLoader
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
		this.Actor.State.SpawnPoint = "Flamingo2CosmicStageDancingSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
