/*
 * Lets the player hand scrap iron to Sibold through the quest items receiver. It is keyed to the
 * iron-for-letter quest, with the scrap iron use icon and click, completion and feedback dialogs.
 * It is active until that quest is completed and ready exactly then. The next loader is the
 * choose-letter loader, which uses the same dialog as this loader's completion dialog.
 */
using Lornevel.Story;

public class SBV_Sibold_UseIconScrapIron_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.QuestMan.IsCompleted(QuestId.VA3_GetIronForLetter);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_GetIronForLetter);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		this.Actor.State.SpawnPoint = "SiboldOutsideJacuzziSpawn";

		var parameters = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();
		parameters.QuestItem = QuestId.VA3_GetIronForLetter;
		parameters.UseIconItem = ActorId.ScrapIron;
		parameters.OnClickDialog = DialogNames.VA3_SiboldGeeftMissieWater;
		parameters.OnQuestCompleteDialog = DialogNames.VA3_SiboldVoldoendeIjzer;
		parameters.FeedbackDialog = DialogNames.VA3_SiboldOnvoldoendeIjzer;

		this.Actor.State.CurrentBehaviour = nameof(SBV_Sibold_UseIconScrapIron);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = nameof(SBV_Sibold_ChooseLetter_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
