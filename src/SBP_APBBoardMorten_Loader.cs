/*
 * Keeps the board on the accept behaviour for good, because IsReadyForNextBehaviour is always
 * false. It marks the board as a quest target only while the backpack holds the APB and this board
 * has none applied.
 */
using Lornevel.Story;

public class SBP_APBBoardMorten_Loader : StoryBehaviourLoader
{
	private static readonly string apbAppliedProperty = "apbApplied";

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentBehaviour = "SBP_APBBoardMorten_AcceptAPB";
		bool containsApb = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.APBMorten);
		bool appliedApb = Actor.State.GetBool(apbAppliedProperty);

		if (containsApb && !appliedApb)
		{
			Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
		}
		else
		{
			Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		}
	}
}
