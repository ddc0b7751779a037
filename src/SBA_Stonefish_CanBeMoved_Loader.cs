/*
 * Places the stonefish in the cave. Until the move-stonefish quest is completed, it blocks the
 * path, and using oven mitts on it plays a dialog and completes that quest's condition. Afterwards
 * it idles at the out-of-the-way spawn with no behaviour. The loader is ready in act 2 or later.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Stonefish_CanBeMoved_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Shared with SBA_Stonefish_CanBeMoved, which looks up this name before re-initializing.
	/// </summary>
	public static readonly string outOfTheWaySpawn = "StoneFishOutofthewayIdleSpawn";
	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.QuestMan.IsCompleted(QuestId.AA1_MoveStonefish);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 1;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Stonefish_StartAct2_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
		// Re-evaluated on each call, so a re-initialization after the quest counts as completed
		// takes the else branch and moves the fish aside.
		if (ActiveInStory)
		{
			base.Actor.State.SpawnPoint = "StoneFishPathIdleSpawn";
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters =
				ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA1_StonefishOnClickMoveStonefish;
			defaultStoryBehaviourParameters.UseIconItem = ActorId.OvenMitts;
			defaultStoryBehaviourParameters.OnItemDialog = DialogNames.AA1_StonefishUseIconMoveStonefish;
			defaultStoryBehaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.AA1_MoveStonefish,
				QuestConditions.AA1_MoveStonefish.MovedStonefish);
			base.Actor.State.CurrentBehaviour = "SBA_Stonefish_CanBeMoved";
		}
		else
		{
			base.Actor.State.SpawnPoint = outOfTheWaySpawn;
			base.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
