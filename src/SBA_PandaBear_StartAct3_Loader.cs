/// <summary>
/// Keeps the panda bear idle on the cosmic mountain with no behaviour. From act 4 on it is ready
/// for SBA_Panda_StartAct4_Loader.
/// </summary>
public class SBA_PandaBear_StartAct3_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Panda_StartAct4_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "PandaBearIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
