/// <summary>
/// Places Poppy idle on the plastic beach with no behaviour; readiness is always false and no next
/// loader is named.
/// </summary>
public class SBA_AtlanticPuffinPoppy_DragonSaved_Loader : StoryBehaviourLoader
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
		this.Actor.State.SpawnPoint = "PoppyPlasticBeachIdleSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}	
}
