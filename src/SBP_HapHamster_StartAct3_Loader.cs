/*
 * Places the actor at its cooking spawn in the Refectorium with no behaviour during act 3, then
 * hands over to the act 4 loader once the act exceeds 3.
 */
using Lornevel.Story;

public class SBP_HapHamster_StartAct3_Loader : StoryBehaviourLoader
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
			return "SBP_HapHamster_StartAct4_Loader";
		}
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
		Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
