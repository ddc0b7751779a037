/*
 * Places Polpo idle in the abyss with no story behaviour. Readiness depends only on the act
 * number: act 4 gives false, act 5 or later gives true. No listener in this class re-checks it.
 */
using Lornevel.Story;

public class SBA_Polpo_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Polpo_StartAct5_Loader";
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
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
