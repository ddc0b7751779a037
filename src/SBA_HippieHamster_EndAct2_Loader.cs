/// <summary>
/// Keeps the actor idle at the bar spawn on the cosmic mountain for the rest of act 2 and hands
/// over once act 3 begins.
/// </summary>
public class SBA_HippieHamster_EndAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_HippieHamster_StartAct3_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 3; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
