/*
 * Places Schildersezel idle at the beach spawn in the cosmic mountain scene with no story
 * behaviour. No listener in this class re-checks readiness when the act changes.
 */
using Lornevel.Story;

public class SBA_Schildersezel_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Schildersezel_StartAct5_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// This advances from act 5 on.
			return GameController.Story.CurrentAct >= 5;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "SchildersezelBeachIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
