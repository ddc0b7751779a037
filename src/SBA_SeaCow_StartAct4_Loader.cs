/*
 * Places the sea cow idle at the bar spawn in Port Aquas with no story behaviour. Readiness needs
 * CurrentAct of at least 5, and nothing in this class listens for the act change.
 */
using Lornevel.Story;

public class SBA_SeaCow_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_SeaCow_StartAct5_Loader";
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
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "SeaCowBarIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
