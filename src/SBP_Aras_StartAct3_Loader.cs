/*
 * Places the actor at its dream machine spawn in NdotoKoloni with no behaviour for all of act 3,
 * and hands over to the act 4 loader once the act exceeds 3.
 */
using Lornevel.Story;

public class SBP_Aras_StartAct3_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 3;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_Aras_StartAct4_Loader";
		}
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "ArasDreamMachineSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
