/// <summary>
/// Parks Memo idle at the Cosmic Sea spawn on the cosmic mountain. Its readiness check always
/// returns false, so it never advances.
/// </summary>
public class SBA_Memo_StartAct3_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Memo_StartAct4_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return false; } }
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "MemoCosmicSeaIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}	
}
