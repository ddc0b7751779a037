/// <summary>
/// Places the actor at an idle spawn by the cliffs of the cosmic mountain scene with no behaviour,
/// and hands over to the act five loader at act five.
/// </summary>
public class SBA_Hydira_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_Hydira_StartAct5_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "HydiraCliffsIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
