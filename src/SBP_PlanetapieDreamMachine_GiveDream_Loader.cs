/// <summary>
/// Shows the dream machine highlighted at its spawn, running the give-dream behaviour. It is ready
/// once that behaviour has saved its flag on this actor's state.
/// </summary>
public class SBP_PlanetapieDreamMachine_GiveDream_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_PlanetapieDreamMachine_UsedByMadameQ_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return Actor.State.GetBool(SBP_PlanetapieDreamMachine_GiveDream.parameter); } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint   = "DreamMachine";

		DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters <DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;

		Actor.State.CurrentBehaviour = "SBP_PlanetapieDreamMachine_GiveDream";
	}
}
