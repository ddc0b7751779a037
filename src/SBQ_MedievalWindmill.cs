/*
 * Keeps the windmill's look in step with quest progress. Rope and stone follow the matching
 * QA1_HelpMarcus conditions, and the sacks follow completion of QA1_FetchFlourSacks. The windmill
 * refreshes at init, and while enabled it also refreshes on each update or completion message for
 * QA1_HelpMarcus or QA1_SolveHunger.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBQ_MedievalWindmill : StoryBehaviour
{
	protected override void DoInit()
	{
		SetWindMill();
	}

	public void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	public void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		// The message carries the quest id as an int, so the enum values are cast before
		// comparing.
		if (args.quest.Id == (int)QuestId.QA1_HelpMarcus || args.quest.Id == (int)QuestId.QA1_SolveHunger)
		{
			SetWindMill();
		}
	}

	private void SetWindMill()
	{
		var quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_HelpMarcus);
		var windmill = GetComponent<MedievalWindmill>();
		windmill.SetRope(quest.HasCompletedCondition(QuestConditions.QA1_HelpMarcus.Rope));
		windmill.SetStone(quest.HasCompletedCondition(QuestConditions.QA1_HelpMarcus.Millstone));
		windmill.SetSacks(GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FetchFlourSacks));
	}
}
