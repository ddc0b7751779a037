using Lornevel.Story;

/// <summary>
/// The easel stays on the beach for the whole of act four.
/// </summary>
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
			// This advances only when the current act is exactly 5.
			return GameController.Story.CurrentAct == 5;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "SchildersezelBeachIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
