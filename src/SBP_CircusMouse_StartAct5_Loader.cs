/// <summary>
/// Places the actor at its jumping spawn in Jismondi with no behaviour, never advances, and always
/// uses oneliner group 1.
/// </summary>
public class SBP_CircusMouse_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "CircusMouseJumpingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = 1;
	}
}
