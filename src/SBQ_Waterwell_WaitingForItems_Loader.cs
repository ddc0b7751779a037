/// <summary>
/// Controls the well stage that waits for the RopeBarrel. While QA3_SavePrincess is assigned but
/// incomplete, using that item plays the done dialog, removes it from the backpack, completes the
/// SavedPrincess condition and assigns QA3_HelpPrincess. It never reports ready, so it is the
/// well's final loader.
/// </summary>
public class SBQ_Waterwell_WaitingForItems_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// Becomes inactive once the item completes the quest, so a later load clears the
			// behaviour.
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_SavePrincess) && !GameController.Story.QuestMan.IsCompleted(QuestId.QA3_SavePrincess);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.SpawnPoint = "WaterwellSpawn";
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
		else
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA3_LiesjeGeeftMissieRedden;
			defaultStoryBehaviourParameters.OnItemDialog = DialogNames.QA3_LiesjeMissieReddenDone;
			defaultStoryBehaviourParameters.ForceLoaderOnItem = true;
			defaultStoryBehaviourParameters.UseIconItem = Lornevel.Story.ActorId.RopeBarrel;
			defaultStoryBehaviourParameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.RopeBarrel);
			defaultStoryBehaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA3_SavePrincess, new string[]
			{
				QuestConditions.QA3_SavePrincess.SavedPrincess
			});
			// The new quest is assigned in the same item action as the completion, so one use does
			// both.
			defaultStoryBehaviourParameters.ActionsOnItem.AddQuestToAssign(QuestId.QA3_HelpPrincess);
		}
	}

	public override void SetNextStoryState()
	{
	}
}
