/// <summary>
/// Controls Clea's next stage. While QA4_CollectFlowersClea is not completed, it sets up a
/// quest-item receiver keyed to that quest that accepts ToeTopFlower through the use icon. It
/// advances only when the story's act exceeds 4, then points the actor at
/// SBQ_Clea_SellingFabric_Loader and saves.
/// </summary>
public class SBQ_Clea_WaitingForFlowers_Loader : StoryBehaviourLoader
{
	private static readonly QuestId MyQuest = QuestId.QA4_CollectFlowersClea;

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.QuestMan.IsCompleted(SBQ_Clea_WaitingForFlowers_Loader.MyQuest);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		this.Actor.State.SpawnPoint = "CleaPinkFogSpawn";
		// After the quest is completed the behaviour is cleared, leaving Clea in the village with
		// no behaviour until the act passes 4.
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
		else
		{
			QuestItemsReceiverParameters questItemsReceiverParameters = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();
			questItemsReceiverParameters.OnClickDialog = DialogNames.QA4_CleaGeeftMissieBloemen;
			questItemsReceiverParameters.QuestItem = SBQ_Clea_WaitingForFlowers_Loader.MyQuest;
			questItemsReceiverParameters.UseIconItem = Lornevel.Story.ActorId.ToeTopFlower;
			questItemsReceiverParameters.FeedbackDialog = DialogNames.QA4_CleaUseIconBloemen;
			questItemsReceiverParameters.OnQuestCompleteDialog = DialogNames.QA4_CleaTeentopjesDone;
			// Four ToeTop items are queued as completion rewards, one AddItemToGive call per loop
			// pass.
			for (int i = 0; i < 4; i++)
			{
				questItemsReceiverParameters.ActionsOnQuestCompleted.AddItemToGive(Lornevel.Story.ActorId.ToeTop);
			}
		}
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Clea_SellingFabric_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
