/// <summary>
/// Places the actor at Jangwa with no behaviour and never advances. Oneliner group is 1 only when
/// the act is exactly 6; act 5 or act 7 gives 0.
/// </summary>
public class SBP_DonkeyDenzell_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "DonkeyDenzellSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = GameController.Story.CurrentAct == 6 ? 1 : 0;
	}
}
