/*
 * Keeps Sara at SaraDreamMachineSpawn in PlanetapieNdotoKoloni with no behaviour through act 4;
 * once the current act exceeds 4 it hands over to SBP_Sara_StartAct5_Loader.
 */
using Lornevel.Story;

public class SBP_Sara_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Sara_StartAct5_Loader";  } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "SaraDreamMachineSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
