/*
 * Keeps Monocle by the corridor door with no behaviour for the rest of act 2, and hands over to
 * the act 3 loader when the story reaches act 3.
 */
using Lornevel.Story;

public class SBA_Monocle_EndAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Monocle_StartAct3_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct >= 3;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		this.Actor.State.SpawnPoint = "MonocleDoorEtceteraIdleSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
