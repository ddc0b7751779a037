/// <summary>
/// Keeps Wolf at WolfShrineSpawn on PlanetapieJangwa with no behaviour throughout act 4, handing
/// over to the act 5 loader once the act exceeds 4.
/// </summary>
public class SBP_Wolf_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_Wolf_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct > 4; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "WolfShrineSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
