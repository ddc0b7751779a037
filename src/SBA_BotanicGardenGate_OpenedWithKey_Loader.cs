/// <summary>
/// Places the gate in the Cave of Hydira with the SBA_BotanicGardenGate_Open behaviour; it is never
/// ready to advance.
/// </summary>
public class SBA_BotanicGardenGate_OpenedWithKey_Loader : StoryBehaviourLoader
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
		this.Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
		this.Actor.State.SpawnPoint = "BotanicGardenGateSpawn";
		this.Actor.State.CurrentBehaviour = "SBA_BotanicGardenGate_Open";
	}
}
