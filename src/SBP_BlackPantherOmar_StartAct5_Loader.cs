/// <summary>
/// Places the actor at Jismondi with no behaviour and never advances. It uses oneliner group 0
/// below act 6 and group 1 from act 6 on.
/// </summary>
public class SBP_BlackPantherOmar_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "BlackPantherOmarSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = GameController.Story.CurrentAct < 6 ? 0 : 1;
	}
}
