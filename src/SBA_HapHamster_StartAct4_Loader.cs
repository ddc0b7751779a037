/// <summary>
/// Places the actor at a cooking spawn in the refectorium scene with no behaviour, and hands over
/// to the act five loader once the current act reaches five.
/// </summary>
public class SBA_HapHamster_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_HapHamster_StartAct5_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
		Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
