/*
 * Places the actor at its classroom spawn with no behaviour for act 3, and hands over to the act 4
 * loader as soon as the act number exceeds 3.
 */
using Lornevel.Story;

public class SBP_DragonBaby_StartAct3_Loader : StoryBehaviourLoader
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
			return "SBP_DragonBaby_StartAct4_Loader";
		}
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
		Actor.State.SpawnPoint = "DragonBabySpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
