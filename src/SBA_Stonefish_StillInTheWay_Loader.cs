/*
 * Keeps the stonefish on the cave path with the still-in-the-way behaviour until the
 * move-stonefish quest is assigned, then names the can-be-moved loader.
 */
using Lornevel.Story;

public class SBA_Stonefish_StillInTheWay_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_MoveStonefish);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
		base.Actor.State.SpawnPoint = "StoneFishPathIdleSpawn";
		base.Actor.State.CurrentBehaviour = "SBA_Stonefish_StillInTheWay";
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Stonefish_CanBeMoved_Loader";
		}
	}
}
