/*
 * Lets the player hand the dragon the QA3_NurseDragon items through a backpack use icon that lists
 * only items whose conditions are still open. A pick plays a feedback dialog. When that dialog
 * ends, the item is removed, its condition is completed and it is checked on the dragon-items
 * list. After the save the icon is rebuilt if the quest is still open.
 */
using System;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class SBQ_DragonBaby_UseIconDragonItems : StoryBehaviour
{
	private BackpackItemTarget target;

	/// <summary>
	/// This is kept across the dialog so that RemovePickedItem knows which item was picked.
	/// </summary>
	private ItemPickedParams itemPickedParams;

	protected override void DoInit()
	{
		this.CreateIconIfNeeded();
	}

	private void CreateIconIfNeeded()
	{
		if (!(this.target != null))
		{
			Quest quest = GameController.Story.QuestMan.GetQuest(SBQ_DragonBaby_UseIconDragonItems.AssociatedQuest);
			List<ActorId> list = new List<ActorId>();
			if (quest.HasUncompletedCondition(QuestConditions.QA3_NurseDragon.DragonSawdust))
			{
				list.Add(ActorId.DragonSawdust);
			}
			if (quest.HasUncompletedCondition(QuestConditions.QA3_NurseDragon.FireStimulatingLiquorish))
			{
				list.Add(ActorId.FireStimulatingLiquorish);
			}
			if (quest.HasUncompletedCondition(QuestConditions.QA3_NurseDragon.MusicBox))
			{
				list.Add(ActorId.MusicBox);
			}
			if (quest.HasUncompletedCondition(QuestConditions.QA3_NurseDragon.KnuffelBeer))
			{
				list.Add(ActorId.KnuffelBeer);
			}
			if (quest.HasUncompletedCondition(QuestConditions.QA3_NurseDragon.KnuffelMol))
			{
				list.Add(ActorId.KnuffelMol);
			}
			// With every condition done no icon is added; if only MusicBox is open, the icon
			// accepts just MusicBox.
			if (list.Count > 0)
			{
				this.target = base.gameObject.AddComponent<BackpackItemTarget>();
				this.target.Init(base.Info.UseIconAnchor, list.ToArray());
			}
		}
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		// The icon goes away on each pick and is rebuilt from the remaining conditions after the
		// save, or right away when the item is turned down.
		UnityEngine.Object.Destroy(this.target);
		this.itemPickedParams = ipp;
		// A MusicBox counts only at full charge, so charge 3 of maxcharge 5 is turned down.
		if (ipp.pickedItem.ActorId == ActorId.MusicBox && ipp.pickedItem.State.GetNumber("charge") < ipp.pickedItem.State.GetNumber("maxcharge"))
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.QA3_MQMusicboxNotCharged);
			// The field is cleared by hand because Destroy takes effect later, and the rebuild
			// check would otherwise still see the old component.
			this.target = null;
			this.CreateIconIfNeeded();
		}
		else if (!GameController.Story.QuestMan.GetQuest(SBQ_DragonBaby_UseIconDragonItems.AssociatedQuest).Completed)
		{
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
			// With one open condition left this pick is the last, so the mission-done dialog plays
			// instead of the regular feedback.
			if (GameController.Story.QuestMan.GetQuest(SBQ_DragonBaby_UseIconDragonItems.AssociatedQuest).NbUncompletedConditions == 1)
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.QA3_MQMissieDraakjeDone);
			}
			else
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.QA3_MQDraakjeUseIconFeedback);
			}
		}
		else
		{
			this.RemovePickedItem(ipp.ssr);
		}
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.QA3_MQDraakjeUseIconFeedback || args.dialog == DialogNames.QA3_MQMissieDraakjeDone)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
			this.RemovePickedItem(args.ssr);
		}
	}

	private void RemovePickedItem(StateSaveRequest ssr)
	{
		GameController.Story.BackPack.Remove(this.itemPickedParams.pickedItem.Id, ssr);
		// The condition name is the lowercased ActorId name, so MusicBox becomes musicbox, and it
		// must match the quest's condition strings.
		string condition = this.itemPickedParams.pickedItem.ActorId.ToString().ToLower();
		GameController.Story.QuestMan.CompleteCondition(SBQ_DragonBaby_UseIconDragonItems.AssociatedQuest, condition, ssr);
		Actor actor = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.ListDragonItems);
		ActorState.EnsureItemOnChecklist(actor, this.itemPickedParams.pickedItem.ActorId, ssr);
		ssr.AddCallback(delegate(StateSaveRequest result)
		{
			if (!GameController.Story.QuestMan.IsCompleted(SBQ_DragonBaby_UseIconDragonItems.AssociatedQuest))
			{
				this.CreateIconIfNeeded();
			}
		});
	}

	private static readonly QuestId AssociatedQuest = QuestId.QA3_NurseDragon;
}
