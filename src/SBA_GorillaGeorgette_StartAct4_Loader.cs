/// <summary>
/// Places the actor idle at a spawn on the cosmic mountain scene with no behaviour, and hands over
/// to the act five loader once the story's current act is five or more.
/// </summary>
public class SBA_GorillaGeorgette_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_GorillaGeorgette_StartAct5_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "GorillaGeorgetteIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
