/*
 * Keeps the actor at the dancing spot on the cosmic mountain, running the reverse rain dance
 * behaviour only between learning that dance and stopping the storm.
 */
using Lornevel.Story;

public class SBA_DancingSpot_DoTheReverseRainDance_Loader : StoryBehaviourLoader
{

	protected override bool ActiveInStory
	{
		get { return QuestMan.IsCompleted(QuestId.AA2_LearnReversedRainDance) && !QuestMan.IsCompleted(QuestId.AA2_StopStorm); }
	}

	public override bool IsReadyForNextBehaviour
	{
		// Always false, so this loader never hands over.
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "DancingSpotSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		if (ActiveInStory)
			Actor.State.CurrentBehaviour = "SBA_DancingSpot_DoTheReverseRainDance";
		else
			Actor.State.CurrentBehaviour = string.Empty;
	}
}
