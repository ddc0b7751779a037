/*
 * Accepts one kind of backpack item toward a quest. Using it removes as many matching items as the
 * quest still needs and completes that many conditions. It then plays feedback or, once the quest
 * is done, runs the completion actions and defers a loader check. Busy blocks clicks and removes
 * the use-icon target, which SetBusy(false) recreates.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class QuestItemsReceiver : StoryBehaviour
{
	public class QuestItemsReceiverPickedArgs
	{
		public ItemPickedParams ipp;
		public Quest quest;
	}

	private BackpackItemTarget target;
	private QuestItemsReceiverParameters parameters;

	protected bool Busy { get; private set; }

	protected override void DoInit()
	{
		parameters = GetParameters<QuestItemsReceiverParameters>();

		if (string.IsNullOrEmpty(parameters.OnClickDialog) && actorOneliners != null)
		{
			actorOneliners.enabled = true;
		}

		SetBusy(false);
	}

	private void SetBusy(bool value)
	{
		Busy = value;
		if (Busy && target != null)
		{
			Destroy(target);
			target = null;
		}
		// A target is only created when an item id is configured.
		if (!Busy && parameters.UseIconItem != ActorId.None)
		{
			CreateTarget();
		}
	}

	private void CreateTarget()
	{
		if (target == null)
		{
			target = gameObject.AddComponent<BackpackItemTarget>();
			target.showIconDistance = Info.interactionDistance;
			target.Init(Info.UseIconAnchor, parameters.UseIconItem);
		}
	}

	protected override void OnClickInRange()
	{
		if (!string.IsNullOrEmpty(parameters.OnClickDialog) && !Busy)
		{
			SetBusy(true);
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

			GameController.Story.DialogMan.StartDialog(parameters.OnClickDialog);
		}
	}

	protected virtual void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == parameters.OnClickDialog)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

			SetBusy(false);
		}
	}

	void OnItemPicked(ItemPickedParams ipp)
	{
		SetBusy(true);
		RemoveItemsFromBackpack(ipp);
	}

	void RemoveItemsFromBackpack(ItemPickedParams ipp)
	{
		BackPack backpack = GameController.Story.BackPack;
		Quest quest = GameController.Story.QuestMan.GetQuest(parameters.QuestItem);
		// With 3 uncompleted conditions and 5 matching items, 3 are removed and 3 conditions are
		// completed; with 2 matching items, 2 and 2.
		Actor[] toRemove = backpack.GetActorsWithObjectId(parameters.UseIconItem).Take(quest.NbUncompletedConditions).ToArray();
		for (int i = 0; i < toRemove.Length; i++)
		{
			backpack.Remove(toRemove[i].Id, ipp.ssr);
		}
		quest.CompleteNextCondition(toRemove.Length, ipp.ssr);

		// Only the unfinished case clears Busy; after completion Busy stays set, so no new target
		// appears.
		if (!GameController.Story.QuestMan.IsCompleted(parameters.QuestItem))
		{
			if (!string.IsNullOrEmpty(parameters.FeedbackDialog))
			{
				GameController.Story.DialogMan.StartDialog(parameters.FeedbackDialog);
			}
			SetBusy(false);
		}
		else
		{
			if (!string.IsNullOrEmpty(parameters.OnQuestCompleteDialog))
			{
				GameController.Story.DialogMan.StartDialog(parameters.OnQuestCompleteDialog);
			}
			parameters.ActionsOnQuestCompleted.Execute(ipp.ssr);
			AfterQuestCompletedActions(ipp.ssr);
			// The loader check waits until the save request has finished.
			ipp.ssr.AddCallback((r) =>
			{
				Actor.ForceLoaderCheck();
			});
		}

		// The subclass hook runs whether or not the quest was completed.
		QuestItemsReceiverPickedArgs args = new QuestItemsReceiverPickedArgs {ipp = ipp, quest = quest};
		AfterItemsPicked(args);
	}

	protected virtual void AfterQuestCompletedActions(StateSaveRequest ssr)
	{
	}

	protected virtual void AfterItemsPicked(QuestItemsReceiverPickedArgs args)
	{
	}
}
