/*
 * Makes the waterfall sample spot usable with the TestTube item while
 * AA2_GetIngredientsAntidoteOnsen is active. Using it swaps the tube for SampleWater and forces a
 * loader check. IsReadyForNextBehaviour is always false, so this loader never hands over.
 */
using Lornevel.Story;

public class SBA_WaterfallSampleSpot_SampleWater_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory => QuestMan.IsActive(QuestId.AA2_GetIngredientsAntidoteOnsen);

	public override bool IsReadyForNextBehaviour => false;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "WaterfallSampleSpotSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.UseIconItem = ActorId.TestTube;
			defaultStoryBehaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.TestTube);
			defaultStoryBehaviourParameters.ActionsOnItem.AddItemToGive(ActorId.SampleWater);
			defaultStoryBehaviourParameters.ForceLoaderOnItem = true;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
