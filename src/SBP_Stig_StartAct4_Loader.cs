/// <summary>
/// Keeps Stig at StigSpawn on PlanetapieMetsa with no behaviour throughout act 4, handing over to
/// the act 5 loader once the current act exceeds 4.
/// </summary>
public class SBP_Stig_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_Stig_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct > 4; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
		Actor.State.SpawnPoint = "StigSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
