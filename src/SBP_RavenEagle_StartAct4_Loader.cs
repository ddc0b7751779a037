/*
 * Keeps Raven Eagle at RavenEagleSpawn in PlanetapieMetsa with no behaviour through act 4; once
 * the current act exceeds 4 it hands over to SBP_RavenEagle_StartAct5_Loader.
 */
using Lornevel.Story;

public class SBP_RavenEagle_StartAct4_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 4;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_RavenEagle_StartAct5_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
		Actor.State.SpawnPoint = "RavenEagleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
