/// <summary>
/// Places Georgette at her idle spawn on Cosmic Mountain with no behaviour; readiness is always
/// false, so it never advances.
/// </summary>
public class SBA_GorillaGeorgette_StartAct5_Loader : StoryBehaviourLoader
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
		this.Actor.State.SpawnPoint = "GorillaGeorgetteIdleSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
