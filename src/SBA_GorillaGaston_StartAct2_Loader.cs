/// <summary>
/// Keeps the actor idle at its spawn on the cosmic mountain with no behaviour until the story
/// reaches act 3 or later.
/// </summary>
public class SBA_GorillaGaston_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_GorillaGaston_StartAct3_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 3; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "GorillaGastonIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
