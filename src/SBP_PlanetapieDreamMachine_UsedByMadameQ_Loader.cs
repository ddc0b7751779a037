/// <summary>
/// Final dream machine state: it stays at its spawn with no behaviour, and readiness is always
/// false, so it never advances.
/// </summary>
public class SBP_PlanetapieDreamMachine_UsedByMadameQ_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "DreamMachine";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
