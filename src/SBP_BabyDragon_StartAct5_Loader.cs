/// <summary>
/// Places the actor at its Jangwa spawn with no behaviour, and never hands over to another loader.
/// </summary>
public class SBP_BabyDragon_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour {get { return false; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "DragonBabySpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
