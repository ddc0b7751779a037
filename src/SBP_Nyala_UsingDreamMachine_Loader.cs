/// <summary>
/// Leaves Nyala at the dreamer spawn by the dream machine with no behaviour until the story act
/// number is greater than 1.
/// </summary>
public class SBP_Nyala_UsingDreamMachine_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Nyala_StartAct2_Loader"; } }

	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 1; } }

	public override void SetActiveStoryState() {
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint   = "NyalaDreamerDreamMachineSpawn";

		Actor.State.CurrentBehaviour = string.Empty;
	}
}
