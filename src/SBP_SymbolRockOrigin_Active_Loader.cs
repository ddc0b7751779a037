/// <summary>
/// Places the origin symbol rock at its spawn with the active behaviour until SymbolHasBeenClicked
/// is true, then clears its scene, spawn and behaviour. Readiness is always false and no next
/// loader is named.
/// </summary>
public class SBP_SymbolRockOrigin_Active_Loader : StoryBehaviourLoader
{

	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	protected override bool ActiveInStory
	{
		get { return !SBP_SymbolRockOrigin_Active.SymbolHasBeenClicked; }
	}

	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
		{
			Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
			Actor.State.SpawnPoint = "SymbolRockOriginSpawn";
			Actor.State.CurrentBehaviour = "SBP_SymbolRockOrigin_Active";
		}
		else
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

}
