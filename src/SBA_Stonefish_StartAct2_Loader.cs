/// <summary>
/// Keeps the actor idle at StoneFishOutofthewayIdleSpawn in AquarieCaveOfHydira with no behaviour.
/// From act 3 the StartAct3 loader takes over.
/// </summary>
public class SBA_Stonefish_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Stonefish_StartAct3_Loader";

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 3;

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "StoneFishOutofthewayIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
