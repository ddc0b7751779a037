/// <summary>
/// Controls the dragon's bread stage. It reuses the introduction click dialog and accepts
/// Bribrabread through the use icon. Using the bread plays the bread feedback dialog and completes
/// the Feddragon condition of QA4_FeedDragon. After that quest is completed, the actor moves to
/// SBQ_Dragon_GiveQuestBook_Loader and saves.
/// </summary>
public class SBQ_Dragon_WaitingForBread_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_FeedDragon);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieTreasureRoom;
		this.Actor.State.SpawnPoint = "dragonSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA4_DraakKennismakingEnMissieBrood;
		defaultStoryBehaviourParameters.UseIconItem = Lornevel.Story.ActorId.Bribrabread;
		defaultStoryBehaviourParameters.OnItemDialog = DialogNames.QA4_DraakUseIconBrood;
		defaultStoryBehaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA4_FeedDragon, new string[]
		{
			QuestConditions.QA4_FeedDragon.Feddragon
		});
		defaultStoryBehaviourParameters.ForceLoaderOnItem = true;
		// Selects SBQ_Dragon_WaitingForBread, whose pick handler removes the bread from the
		// backpack; these parameters queue no removal themselves.
		this.Actor.State.CurrentBehaviour = "SBQ_Dragon_WaitingForBread";
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Dragon_GiveQuestBook_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
