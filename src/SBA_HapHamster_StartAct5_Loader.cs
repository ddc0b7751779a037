/// <summary>
/// Places Hap Hamster cooking in the refectorium with no behaviour; readiness is always false, so
/// it never advances.
/// </summary>
public class SBA_HapHamster_StartAct5_Loader : StoryBehaviourLoader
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
		this.Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
		this.Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
