/// <summary>
/// Places the time-machine symbol rock at its spawn with its click behaviour until
/// SymbolHasBeenClicked is true, then clears its scene, spawn and behaviour. Readiness is always
/// false and no next loader is named.
/// </summary>
public class SBP_SymbolRockTimeTravelMachine_StartAct4_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	protected override bool ActiveInStory
	{
		get { return !SBP_SymbolRockTimeTravelMachine_StartAct4.SymbolHasBeenClicked; }
	}

	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
		{
			Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
			Actor.State.SpawnPoint = "SymbolRockTimeTravelMachineSpawn";
			Actor.State.CurrentBehaviour = "SBP_SymbolRockTimeTravelMachine_StartAct4";
		}
		else
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

}
