/*
 * Lets the player feed the baby dragon by using backpack items on it. A BackpackItemTarget
 * offering the still-needed foods exists only while the behaviour is not busy. Clicking or using
 * an item sets busy and starts a dialog. When a use-icon dialog ends, the matching quest condition
 * is completed and the item removed from the backpack. Once the save request reports back, busy is
 * cleared and the target is rebuilt, or the loader is rechecked if the quest is done.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BabyDragon_FeedDragon : StoryBehaviour
{
    /// <summary>
    /// The target component is present only while _busy is false; SetBusy destroys or creates it.
    /// </summary>
    private BackpackItemTarget _target;
    private bool _busy;

    private void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    protected override void DoInit()
    {
        Actor.Highlighted = false;
        SetBusy(false);
    }

    /// <summary>
    /// Busy destroys any current target so no item can be used mid-dialog; not busy rebuilds it,
    /// recomputing which foods are still needed.
    /// </summary>
    protected void SetBusy(bool value)
    {
        _busy = value;
        if (_busy && _target != null)
        {
            Destroy(_target);
        }

        if (!_busy)
        {
            CreateTarget();
        }
    }

    private void CreateTarget()
    {
        // An existing BackpackItemTarget is reused as is, without calling Init again.
        _target = GetComponent<BackpackItemTarget>();
        if (_target != null)
        {
            return;
        }

        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, GetNeededFood());
    }

    /// <summary>
    /// Lists only foods whose condition is still open; for example, after the meat is given, only
    /// Chilimonade remains, and an empty array means both were given.
    /// </summary>
    private ActorId[] GetNeededFood()
    {
        var ids = new System.Collections.Generic.List<ActorId>();
        var quest = GameController.Story.QuestMan.GetQuest(QuestId.AA1_FeedDragonAquarie);

        if (quest.HasUncompletedCondition(QuestConditions.AA1_FeedDragonAquarie.GaveMeat))
        {
            ids.Add(ActorId.MeatForDragon);
        }
        
        if (quest.HasUncompletedCondition(QuestConditions.AA1_FeedDragonAquarie.GaveLemonade))
        {
            ids.Add(ActorId.Chilimonade);
        }

        return ids.ToArray();
    }

    protected override void OnClickInRange()
    {
        // Clicks are ignored while a dialog or item removal is in progress.
        if (_busy)
        {
            return;
        }

        SetBusy(true);
        GameController.Story.DialogMan.StartDialog(DialogNames.AA1_DragonOnClickFood);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Ending the plain click dialog just re-enables item use.
        if (args.dialog == DialogNames.AA1_DragonOnClickFood)
        {
            SetBusy(false);
            return;
        }

        if (args.dialog == DialogNames.AA1_DragonUseIconMeatForDragon)
        {
            ExecuteGiveItemActions(ActorId.MeatForDragon, QuestConditions.AA1_FeedDragonAquarie.GaveMeat, args.ssr);
        }
        else if (args.dialog == DialogNames.AA1_DragonUseIconChilimonade)
        {
            ExecuteGiveItemActions(ActorId.Chilimonade, QuestConditions.AA1_FeedDragonAquarie.GaveLemonade, args.ssr);
        }
    }

    /// <summary>
    /// The condition completion and the item removal share the one save request, and OnItemRemoved
    /// runs as its callback.
    /// </summary>
    private void ExecuteGiveItemActions(ActorId itemToRemove, string questCondition, StateSaveRequest ssr)
    {
        GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_FeedDragonAquarie, questCondition, ssr);
        
        RemoveItem(itemToRemove, ssr);
        ssr.AddCallback(OnItemRemoved);
    }

    private void OnItemRemoved(StateSaveRequest r)
    {
        // While the quest still has open conditions, the target is rebuilt with the remaining
        // foods; once it is complete, the loader decides what comes next.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.AA1_FeedDragonAquarie))
        {
            SetBusy(false);
            return;
        }

        Actor.ForceLoaderCheck();
    }

    /// <summary>
    /// Marks busy first, then starts the use-icon dialog that matches the picked item.
    /// </summary>
    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        SetBusy(true);
        switch (pickedParams.pickedItem.ActorId)
        {
            case ActorId.MeatForDragon:
                GameController.Story.DialogMan.StartDialog(DialogNames.AA1_DragonUseIconMeatForDragon);
                break;
            case ActorId.Chilimonade:
                GameController.Story.DialogMan.StartDialog(DialogNames.AA1_DragonUseIconChilimonade);
                break;
        }
    }

    private void RemoveItem(ActorId id, StateSaveRequest ssr)
    {
        var backpack = GameController.Story.BackPack;
        // Only the first backpack item with this id is removed, and nothing happens when none is
        // found.
        var itemsWithId = backpack.GetActorsWithObjectId(id).ToArray();
        if (itemsWithId.Length == 0)
        {
            return;
        }

        backpack.Remove(itemsWithId[0].Id, ssr);
    }
}
