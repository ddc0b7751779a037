/*
 * Tracks the villagers' hunger quest in two phases: StartMonitor listens for assignment if the
 * quest is not yet assigned, otherwise for completion. On assignment it switches to the completion
 * listener and forces each bread getter to recheck its loader. On completion it fires the
 * 'HungerFighter' action, enables discard by hand on the villagers list and rechecks Bendert.
 * Targets are the villagers whose condition is still open.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using Debug = UnityEngine.Debug;

/// <summary>
/// This quest will monitor the progress for the quest to solve the hunger of the villagers
/// This monitor will also enable the discard behaviour of the villagers
/// </summary>
public class SolveHungerMonitor : QuestMonitor
{
	public static readonly QuestId AssociatedQuest = QuestId.QA1_SolveHunger;

	/// <summary>
	/// Maps each villager to the quest condition name used for that villager in
	/// HasCompletedCondition.
	/// </summary>
	public static readonly Dictionary<ActorId, string> BreadGetters = new Dictionary<ActorId, string>()
	{
		{ActorId.Marcus , "marcus"},
		{ActorId.Stefano , "stefano"},
		{ActorId.Kobus , "kobus"},
		{ActorId.Sibold , "sibold"},
		{ActorId.Clea , "clea"},
		{ActorId.Theo , "theo"},
		{ActorId.HopHamster , "hophamster"}
	};

	public override bool IsCompleted => GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
		
	public override bool IsAssignable => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FetchFlourSacks);

	public override ActorId[] Givers => new ActorId[] { ActorId.Bendert };

	public override ActorId[] Targets
	{
		get
		{
			Quest quest = GameController.Story.QuestMan.GetQuest(AssociatedQuest);

			List<ActorId> result = new List<ActorId>();
			foreach (KeyValuePair<ActorId, string> keyvalue in BreadGetters)
			{
				// Only villagers with an unfinished condition remain targets; for example, with
				// "marcus" and "clea" completed, the result holds the other five of the seven
				// entries.
				if (quest.HasCompletedCondition(keyvalue.Value) == false)
				{
					result.Add(keyvalue.Key);
				}
			}

			return result.ToArray();
		}
	}

	public override ActorId[] DiscardableItemsOnQuestCompleted => new ActorId[] {ActorId.ListVillagers};

	public override void StartMonitor()
	{
		QuestManager qm = GameController.Story.QuestMan;
		
		if (!qm.IsAssigned(AssociatedQuest))
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned , OnQuestAssigned);
		}
		else 
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
		}
	}


	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned , OnQuestAssigned);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			// Swapping listeners here means completion is only handled after assignment has been
			// seen, whether at start or through this event.
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned , OnQuestAssigned);
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
			
			ActorManager am = GameController.Story.ActorMan;
			foreach (var keyValue in BreadGetters)
			{
				am.FindActorByObjectId(keyValue.Key).ForceLoaderCheck();
			}
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			Actions.PressedButtonAction("HungerFighter");
			
			//Completed the quest, stop listening for quest completion
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
			
			//Also discard the villagers, that will work as a contextsensitive trigger
			ActorManager am = GameController.Story.ActorMan;
			ActorState villagersList = am.FindActorByObjectId(ActorId.ListVillagers).State;
			villagersList.DiscardByHandEnabled = true;
			// The list change is added to the completion event's save request rather than executed
			// here.
			args.ssr.Add(villagersList , false);
			am.FindActorByObjectId(ActorId.Bendert).ForceLoaderCheck();
		}

	}
}
