/// <summary>
/// Places the TheoBoard actor at TheoBoardSpawn in QuestieEdge while the act is below 4, and clears
/// its scene and spawn point otherwise.
/// </summary>
public class SBQ_TheoBoard_ShowMessage_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.CurrentAct < 4;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Never ready, so this loader is final and SetNextStoryState does nothing.
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentScene = string.Empty;
			this.Actor.State.SpawnPoint = string.Empty;
			return;
		}
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "TheoBoardSpawn";
	}

	public override void SetNextStoryState()
	{
	}
}
