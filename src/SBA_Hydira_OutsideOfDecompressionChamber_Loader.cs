/*
 * Places the actor in the abyss while the antidote ingredients quest is open, and in the cave
 * scene once that quest completes. One-liner group 1 is used in both cases. Leaving this state
 * resets the group to 0 before the base handover runs.
 */
using Lornevel.Story;

public class SBA_Hydira_OutsideOfDecompressionChamber_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.AA2_GetIngredientsAntidoteOnsen); }
	}

	protected override string NextStoryStateLoader { get { return "SBA_Hydira_StartAct3_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 3; }
	}

	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
		{
			Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
			Actor.State.SpawnPoint = "HydiraLabFuriousSpawn";
		}
		else
		{
			Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
			Actor.State.SpawnPoint = "HydiraBotanicFuriousSpawn";
		}
		Actor.State.CurrentBehaviour = string.Empty;
		Actor.State.OnelinerGroup = 1;
	}

	public override void SetNextStoryState()
	{
		// Reset first, so the next loader starts from the default group.
		Actor.State.OnelinerGroup = 0;
		base.SetNextStoryState();
	}
}
