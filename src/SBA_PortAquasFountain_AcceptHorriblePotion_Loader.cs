/*
 * Places the Port Aquas fountain. Until AA3_FreePortAquas is completed, it accepts the horrible
 * potion under SBA_PortAquasFountain_AcceptHorriblePotion, which plays the purification cutscene.
 * Afterwards it has no behaviour. It never advances.
 */
using Lornevel.Story;

public class SBA_PortAquasFountain_AcceptHorriblePotion_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return !QuestMan.IsCompleted(QuestId.AA3_FreePortAquas); } }
	public override bool IsReadyForNextBehaviour { get { return false; } }
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "FountainSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.UseIconItem = ActorId.HorriblePotion;
			parameters.ActionsOnItem.AddItemToRemove(ActorId.HorriblePotion);
			// Using the potion consumes it and sets completion conditions on two quests at once:
			// AA3_FreePortAquas and AA2_StopHydiraPortAquas.
			parameters.ActionsOnItem.SetConditionToComplete(QuestId.AA3_FreePortAquas, QuestConditions.AA3_FreePortAquas.FreedPortAquas);
			parameters.ActionsOnItem.SetConditionToComplete(QuestId.AA2_StopHydiraPortAquas, QuestConditions.AA2_StopHydiraPortAquas.Stopped);			
			Actor.State.CurrentBehaviour = "SBA_PortAquasFountain_AcceptHorriblePotion";
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	} 
}
