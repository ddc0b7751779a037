/// <summary>
/// Final Act 1 placement: the actor stands at the dream machine spawn with no behaviour. It hands
/// over once the story act number rises above 1.
/// </summary>
public class SBP_MadameQ_StandingAtDreamMachine_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_MadameQ_StartAct2_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 1; } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint   = "MadameQDreamMachineSpawn";

		Actor.State.CurrentBehaviour = string.Empty;
	}
}
