/*
 * Keeps the downed time thief at TimeThiefTwoTakenDownSpawn. While PA4_DismantleTimeThiefTwo is
 * open, using the Wrench on it gives an EmptyTimeThermos and completes the Dismantled condition.
 * Once that quest is complete it runs SBP_TimeThief_TimeThermosRemoved instead. Readiness is
 * always false and no next loader is named.
 */
using Lornevel.Story;

public class SBP_TimeThiefTwo_ReadyToDismantle_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get { return false; }
	}

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo); }
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "TimeThiefTwoTakenDownSpawn";
		if (ActiveInStory)
		{
			var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			param.UseIconItem = ActorId.Wrench;
			param.ActionsOnItem.AddItemToGive(ActorId.EmptyTimeThermos);
			param.ActionsOnItem.SetConditionToComplete(QuestId.PA4_DismantleTimeThiefTwo, QuestConditions.PA4_DismantleTimeThiefTwo.Dismantled);
			param.ForceLoaderOnItem = true;
		}
		else
		{
			Actor.State.CurrentBehaviour = "SBP_TimeThief_TimeThermosRemoved";
		}
	}
}
