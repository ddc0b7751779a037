/// <summary>
/// Keeps the actor at its music-playing spawn on the cosmic mountain with no behaviour from act 2
/// until the story reaches act 3.
/// </summary>
public class SBA_FrogKendrick_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_FrogKendrick_StartAct3_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 3; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "FrogKendrickPlayingMusicSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
