/*
 * Places Sainkho drumming in the ice sculpture cave with no story behaviour. Readiness needs
 * CurrentAct of at least 5, and this class has no listener to prompt a re-check.
 */
using Lornevel.Story;

public class SBA_Sainkho_Jamming_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Sainkho_StartAct5_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct >= 5;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "SainkhoIceSculptureCaveDrummingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
