/*
 * Parks Selma at the ice world's drumming spawn without a behaviour, and signals readiness for the
 * act-five Selma loader.
 */
using Lornevel.Story;

public class SBA_Selma_Jamming_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Selma_StartAct5_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Act 5 or any later act counts as ready.
			return GameController.Story.CurrentAct >= 5;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "SelmaIceSculptureCaveDrummingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
