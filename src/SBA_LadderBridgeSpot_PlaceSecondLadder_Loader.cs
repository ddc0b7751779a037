/*
 * Last state of the ladder spot, at a second spawn. While the bridge quest is incomplete, it
 * accepts a ladder, removes it, completes the second-ladder condition and forces a loader check.
 * Once the quest is complete, it sets no behaviour.
 */
using Lornevel.Story;

public class SBA_LadderBridgeSpot_PlaceSecondLadder_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Never ready; no loader follows this one.
	/// </summary>
	public override bool IsReadyForNextBehaviour => false;

	protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA4_ConstructBridge);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "LadderBridgeSpotSpawn2";

		if (ActiveInStory)
		{
			var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.UseIconItem = ActorId.Ladder;
			parameters.ActionsOnItem.AddItemToRemove(ActorId.Ladder);
			parameters.ActionsOnItem.SetConditionsToComplete(QuestId.AA4_ConstructBridge, new[] { QuestConditions.AA4_ConstructBridge.LadderTwo });

			parameters.ForceLoaderOnItem = true;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
