/// <summary>
/// Places the actor at its Jangwa spawn with no behaviour, and never hands over to another loader.
/// </summary>
public class SBP_CamelKush_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour {get { return false; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "CamelKoeshSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
