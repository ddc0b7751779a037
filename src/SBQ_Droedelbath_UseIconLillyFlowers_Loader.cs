/*
 * Configures the droedel bath's lilies stage at QuestieEdge as a QuestItemsReceiver for
 * QA3_GetLillyFlowers, with Lilly as the use icon item and no click dialog. Completing that quest
 * plays the mission-done dialog, ticks Lilly on the Droedelbath checklist and completes the Lelies
 * condition. Once QA3_MakeDroedelbath is completed it hands over to
 * SBQ_Droedelbath_BathFinished_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Droedelbath_UseIconLillyFlowers_Loader : StoryBehaviourLoader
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
			return GameController.Story.QuestMan.IsCompleted(QuestId.QA3_MakeDroedelbath);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "DroedelbathSpawn";
		QuestItemsReceiverParameters questItemsReceiverParameters = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();
		questItemsReceiverParameters.QuestItem = QuestId.QA3_GetLillyFlowers;
		questItemsReceiverParameters.UseIconItem = ActorId.Lilly;
		questItemsReceiverParameters.OnClickDialog = string.Empty;
		questItemsReceiverParameters.OnQuestCompleteDialog = DialogNames.QA3_GeitGiesMissieDone;
		questItemsReceiverParameters.FeedbackDialog = DialogNames.QA3_GeitGiesUseIconLelies;
		// These actions hang on completing the item quest rather than on each lily, so the
		// checklist and the bath condition change only once.
		questItemsReceiverParameters.ActionsOnQuestCompleted.SetChecklistItems(ActorId.ListDroedelbath, ActorId.Lilly);
		questItemsReceiverParameters.ActionsOnQuestCompleted.SetConditionsToComplete(QuestId.QA3_MakeDroedelbath, new string[]
		{
			QuestConditions.QA3_MakeDroedelbath.Lelies
		});
		this.Actor.State.CurrentBehaviour = "SBQ_Droedelbath_UseIconLillyFlowers";
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Droedelbath_BathFinished_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
