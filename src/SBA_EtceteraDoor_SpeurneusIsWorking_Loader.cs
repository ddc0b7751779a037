/// <summary>
/// Places the Et Cetera door at its corridor spawn with no behaviour; readiness is always false.
/// </summary>
public class SBA_EtceteraDoor_SpeurneusIsWorking_Loader : StoryBehaviourLoader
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
        this.Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
        this.Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
	    this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
