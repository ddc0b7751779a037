/// <summary>
/// Places the actor at its Ndoto colony spawn with no behaviour, and never hands over to another
/// loader.
/// </summary>
public class SBP_Bettina_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "BettinaSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
