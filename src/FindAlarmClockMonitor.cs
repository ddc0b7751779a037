/*
 * Tracks the alarm clock quest. It sets Esmeralda's icon as giver after the wake-up quest, and as
 * target while the quest is assigned and again when it completes. After completion it removes the
 * alarm clock from the backpack and puts the throat pills up for sale in Esmeralda's shop.
 * IsCompleted counts the quest as finished only when those follow-up changes are also in place.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;


public class FindAlarmClockMonitor : QuestMonitor
{
	public FindAlarmClockMonitor()
		: base()
	{

	}

	private static readonly QuestId AssociatedQuest = QuestId.BA1_FindAlarmClock;

	public override bool IsCompleted
	{
		// All three must hold: the quest is completed, AlarmClock1 is not in the backpack, and the
		// throat pills are either in shop 118 or already marked as purchased.
		get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest) && !GameController.Story.BackPack.ContainsActor(InstanceIds.AlarmClock1) && (GameController.Story.ShopMan.GetShop(118).ContainsActor(InstanceIds.ThroatPills) || GameController.Story.ActorMan.GetActorByStateId(InstanceIds.ThroatPills).State.GetBool("ispurchased"));
	}
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	public override void StartMonitor()
	{
		QuestManager qmgr = GameController.Story.QuestMan;

		if (!qmgr.IsAssigned(AssociatedQuest) && qmgr.IsCompleted(QuestId.BA1_WakeEsmeralda))
		{
			GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Esmeralda).State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
		}

		// Before completion, the handler waits for the quest to complete. After completion,
		// CheckState reapplies the follow-up changes on every start.
		if (!qmgr.IsCompleted(AssociatedQuest))
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
			if (qmgr.IsAssigned(AssociatedQuest))
			{
				GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Esmeralda).State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
			}
		}
		else
		{
			StateSaveRequest ssr = new StateSaveRequest();
			CheckState(ssr);
			ssr.Execute();
		}
	}

	/// <summary>
	/// Runs CheckState with the completion's request so the changes are saved with it, then
	/// unregisters so this runs only once.
	/// </summary>
	private void OnQuestComplete(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Esmeralda).State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
			
			CheckState(args.ssr);
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
		}
	}

	/// <summary>
	/// Each step is checked first, so repeated calls change only what is not yet in place: a clock
	/// already gone or pills already for sale are left as they are.
	/// </summary>
	private void CheckState(StateSaveRequest ssr)
	{
		var backpack = GameController.Story.BackPack;
		if (backpack.ContainsActor(InstanceIds.AlarmClock1))
		{
			backpack.Remove(InstanceIds.AlarmClock1, ssr);
		}

		var shop = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);
		if (!shop.ContainsActor(InstanceIds.ThroatPills))
		{
			shop.SetForSale(GameController.Story.ActorMan.GetActorByStateId(InstanceIds.ThroatPills), ssr);
		}
	}
}
