/*
 * Places the ladder spot in the ice world. Using a ladder on it takes one from the backpack and
 * completes the bridge quest's first-ladder condition. The loader advances to the second-ladder
 * loader once the bridge quest has any completed condition.
 */
using Lornevel.Story;

public class SBA_LadderBridgeSpot_PlaceLadders_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_LadderBridgeSpot_PlaceSecondLadder_Loader;

	/// <summary>
	/// Counts completed conditions of any kind, so one completed condition of the bridge quest is
	/// enough to advance.
	/// </summary>
	public override bool IsReadyForNextBehaviour => QuestMan.GetQuest(QuestId.AA4_ConstructBridge).NbCompletedConditions >= 1;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "LadderBridgeSpotSpawn";

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.UseIconItem = ActorId.Ladder;
		parameters.ActionsOnItem.AddItemToRemove(ActorId.Ladder);
		parameters.ActionsOnItem.SetConditionsToComplete(QuestId.AA4_ConstructBridge, new[] { QuestConditions.AA4_ConstructBridge.LadderOne });

		Actor.State.CurrentBehaviour = GlobalNames.SBA_LadderBridgeSpot_PlaceLadders;
	}
}
