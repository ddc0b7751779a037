/*
 * Places the actor at the QDog spawn in Port Aquas with no story behaviour, and names a QDog
 * loader as the next one.
 */
using Lornevel.Story;

public class SBA_QAnimal_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			// This returned name uses QDog, unlike this class's own name, which uses QAnimal.
			return "SBA_QDog_StartAct5_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// This advances from act 5 on, with no event listener.
			return GameController.Story.CurrentAct >= 5;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "QDogPortAquasIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
