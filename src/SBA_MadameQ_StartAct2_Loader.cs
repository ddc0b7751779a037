/*
 * Places Madame Q reading in her office with no behaviour for act 2, and hands over to her act 3
 * loader once the story reaches act 3.
 */
using Lornevel.Story;

public class SBA_MadameQ_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_MadameQ_StartAct3_Loader";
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
		this.Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		this.Actor.State.SpawnPoint = "MadameQReadingSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
}
