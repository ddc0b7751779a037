/*
 * Final state of the droedel bath at QuestieEdge: it is always active with
 * SBQ_Droedelbath_BathFinished and never ready, so no later loader follows.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Droedelbath_BathFinished_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "DroedelbathSpawn";
		this.Actor.State.CurrentBehaviour = "SBQ_Droedelbath_BathFinished";
	}

	public override void SetNextStoryState()
	{
	}
}
