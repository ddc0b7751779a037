/*
 * Runs the act 1 beehive repair quest. It moves the beehive marker from QuestGiver to QuestTarget
 * to Inactive, and marks act 1 finished once the quest completes. After the BA1_GigaBalloons
 * timelock passes, it makes the Esmeralda actor rerun its loader check. IsCompleted depends on the
 * current act rather than on the quest. StartMonitor restores the marker from saved progress and
 * runs the act check on its own executed request.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class RepairBeehiveMonitor : QuestMonitor
{
	public RepairBeehiveMonitor() { }
	private static readonly QuestId AssociatedQuest = QuestId.BA1_RepairBeehive;

	public override bool IsCompleted
	{
		get { return GameController.Story.CurrentAct > 1; }
	}

	private bool IsTimelockPassed { get { return TimelockManager.Instance.IsTimelockPassed(TimeLockId.BA1_GigaBalloons); } }

	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogFinished);
		// The timelock listener is only needed until the timelock passes. OnTimelockUpdated then
		// removes it itself.
		if (!IsTimelockPassed)
		{
			Messenger.AddListener(Messages.UnlockedTimelocksUpdated, this.OnTimelockUpdated);
		}

		// Restores the marker from progress. An unassigned quest shows QuestGiver once
		// BA1_TomteHoningJacuzzi has finished. An assigned, uncompleted quest shows QuestTarget. A
		// completed quest is left untouched here.
		if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
		{
			if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA1_TomteHoningJacuzzi))
			{
				Actor beehive = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BA1Beehive);
				beehive.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
			}
		}
		else
		{
			if (!GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
			{
				Actor beehive = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BA1Beehive);
				beehive.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
			}
		}

		// Covers progress where the quest is already completed, so act 1 is marked finished even
		// without a fresh completion message.
		StateSaveRequest ssr = new StateSaveRequest();
		this.CheckActFinished(ssr);
		ssr.Execute();
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogFinished);
		Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, this.OnTimelockUpdated);
	}

	/// <summary>
	/// Ignores updates until this timelock has passed. It then unsubscribes, so the loader check
	/// runs once per subscription.
	/// </summary>
	private void OnTimelockUpdated()
	{
		if (!IsTimelockPassed)
			return;

		Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, this.OnTimelockUpdated);

		Actor act = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Esmeralda);
		act.ForceLoaderCheck();
	}

	/// <summary>
	/// Marks act 1 finished on the given request only when the quest is completed. Otherwise it
	/// does nothing.
	/// </summary>
	private void CheckActFinished(StateSaveRequest ssr)
	{
		if (GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
		{
			GameController.Story.SetActFinished(1, ssr);
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			this.CheckActFinished(args.ssr);

			Actor beehive = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BA1Beehive);
			beehive.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		}
	}

	/// <summary>
	/// BA1_TomteHoningJacuzzi makes the beehive a QuestGiver. BA1_BezigBijtjesGeeftMissie makes it
	/// a QuestTarget.
	/// </summary>
	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.BA1_TomteHoningJacuzzi)
		{
			Actor beehive = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BA1Beehive);
			beehive.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
		}

		if (args.dialog == DialogNames.BA1_BezigBijtjesGeeftMissie)
		{
			Actor beehive = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BA1Beehive);
			beehive.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
		}
	}
}
