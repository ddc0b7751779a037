/// <summary>
/// While active, the actor idles at the bar spawn using oneliner group 1; on advancing, the group
/// is reset to 0 before the base transition runs, and it advances once the act reaches five.
/// </summary>
public class SBA_HippieHamster_WithFlipAndFlop_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_HippieHamster_StartAct5_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
		Actor.State.OnelinerGroup = 1;
	}

	public override void SetNextStoryState()
	{
		Actor.State.OnelinerGroup = 0;
		base.SetNextStoryState();
	}
}
