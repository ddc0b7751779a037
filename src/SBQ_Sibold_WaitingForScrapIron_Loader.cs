/*
 * Loader for Sibold collecting scrap iron. A quest-items receiver takes ScrapIron for
 * QA1_HelpSibold and plays its feedback dialog. When that quest completes, it plays the
 * enough-iron dialog and assigns QA1_GetKettleSibold. That assignment is what
 * IsReadyForNextBehaviour checks, moving Sibold to SBQ_Sibold_WaitingForKettle_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Sibold_WaitingForScrapIron_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Assigned on quest completion and checked by IsReadyForNextBehaviour, so one field links this
	/// stage to the next.
	/// </summary>
	private static readonly QuestId NextQuest = QuestId.QA1_GetKettleSibold;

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
			return GameController.Story.QuestMan.IsAssigned(NextQuest);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "SiboldSpawn";
		QuestItemsReceiverParameters parameters = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();
		parameters.QuestItem = QuestId.QA1_HelpSibold;
		parameters.UseIconItem = ActorId.ScrapIron;
		parameters.FeedbackDialog = DialogNames.QA1_SiboldOnvoldoendeIjzer;
		parameters.OnClickDialog = DialogNames.QA1_SiboldGeeftMissieOudIjzer;
		parameters.OnQuestCompleteDialog = DialogNames.QA1_SiboldVoldoendeIjzer;
		parameters.ActionsOnQuestCompleted.AddQuestToAssign(NextQuest);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = typeof(SBQ_Sibold_WaitingForKettle_Loader).Name;
		global::Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
