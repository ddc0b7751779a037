/*
 * Keeps Owl at OwlSpawn in PlanetapieMetsaCyrimexschool with no behaviour through act 4; once the
 * current act exceeds 4 it hands over to SBP_Owl_StartAct5_Loader.
 */
using Lornevel.Story;

public class SBP_Owl_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Owl_StartAct5_Loader";  } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
		Actor.State.SpawnPoint = "OwlSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
