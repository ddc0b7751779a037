/*
 * Drives the visible stages of a FireproofCement component from quest conditions. A static table
 * maps each stage name to a quest and a condition, and UpdateState walks it and switches every
 * stage. It runs at init and again on updates or completions of quest Ids 215 or 219. Listeners
 * are added only while VA5_FixLeak and VA5_CollectSand are not both completed.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class SBV_FireproofCement : StoryBehaviour
{
	public struct QuestData
	{
		public QuestId quest;

		public string questcondition;
	}

	/// <summary>
	/// Maps each stage name to the quest condition that turns it on; the static constructor fills
	/// it once with seven entries.
	/// </summary>
	private static readonly Dictionary<string, QuestData> fireproofCementStates;

	private FireproofCement fireproofCement;

	protected override void DoInit()
	{
		fireproofCement = GetComponent<FireproofCement>();
		UpdateState();
		if (!(GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FixLeak) && GameController.Story.QuestMan.IsCompleted(QuestId.VA5_CollectSand)))
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		if (args.quest.Id == 215 || args.quest.Id == 219)
		{
			UpdateState();
		}
	}

	private void UpdateState()
	{
		for (int i = 0; i < fireproofCementStates.Keys.Count; i++)
		{
			string stateName = fireproofCementStates.Keys.ElementAt(i);
			QuestData questData = fireproofCementStates[stateName];
			// Every stage stays off unless VA5_FixLeak is active, including the sand stages that
			// read VA5_CollectSand conditions. Example: with FixLeak active and only its Bucket
			// condition met, 01_Bucket is on and 02_Lime is off. Once FixLeak stops being active,
			// all seven stages are off.
			bool active = false;
			if (GameController.Story.QuestMan.IsActive(QuestId.VA5_FixLeak))
			{
				active = GameController.Story.QuestMan.GetQuest(questData.quest).HasCompletedCondition(questData.questcondition);
			}
			fireproofCement.ActivateState(stateName, active);
		}
	}

	static SBV_FireproofCement()
	{
		Dictionary<string, QuestData> dictionary = new Dictionary<string, QuestData>();
		dictionary.Add("01_Bucket", new QuestData
		{
			quest = QuestId.VA5_FixLeak,
			questcondition = QuestConditions.VA5_FixLeak.Bucket
		});
		dictionary.Add("02_Lime", new QuestData
		{
			quest = QuestId.VA5_FixLeak,
			questcondition = QuestConditions.VA5_FixLeak.Lime
		});
		dictionary.Add("03_Cement", new QuestData
		{
			quest = QuestId.VA5_FixLeak,
			questcondition = QuestConditions.VA5_FixLeak.Cement
		});
		dictionary.Add("04_Sand1", new QuestData
		{
			quest = QuestId.VA5_CollectSand,
			questcondition = QuestConditions.VA5_CollectSand.Sand1
		});
		dictionary.Add("05_Sand2", new QuestData
		{
			quest = QuestId.VA5_CollectSand,
			questcondition = QuestConditions.VA5_CollectSand.Sand2
		});
		dictionary.Add("06_Sand3", new QuestData
		{
			quest = QuestId.VA5_CollectSand,
			questcondition = QuestConditions.VA5_CollectSand.Sand3
		});
		dictionary.Add("07_Water", new QuestData
		{
			quest = QuestId.VA5_FixLeak,
			questcondition = QuestConditions.VA5_FixLeak.Water
		});
		fireproofCementStates = dictionary;
	}
}
