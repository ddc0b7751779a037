/// <summary>
/// Places Calypso Jack at the Port Aquas idle spawn with the SBA_CalypsoJack_PortAquasBartender
/// behaviour; readiness is always false.
/// </summary>
public class SBA_CalypsoJack_StartAct5_Loader : StoryBehaviourLoader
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
		this.Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		this.Actor.State.SpawnPoint = "CalypsoJackPortAquasIdleSpawn";
		
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        this.Actor.State.CurrentBehaviour = "SBA_CalypsoJack_PortAquasBartender";
	}
}
