/// <summary>
/// Keeps the actor at its cooking spawn in the refectorium scene with no behaviour until the story
/// reaches act 3.
/// </summary>
public class SBA_HapHamster_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_HapHamster_StartAct3_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 3; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
		Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
