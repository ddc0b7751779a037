/*
 * Lets the player hand backpack items to the fire and answers each with a dialog. An item target
 * exists only while the component is idle. DoInit lights the fire and sets the component idle,
 * which adds the target. A click or a dropped item sets it busy, which removes the target, and
 * starts a dialog whose end arrives through a DialogEnded listener. After an item dialog, the item
 * leaves the backpack. The feedback dialog raises a stored counter and makes the component idle
 * again, while the Eldur dialog puts the fire out and completes the quest condition.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Story behaviour for the original fire when you do the Keep Fire Burning quest.
/// </summary>
public class SBP_OriginalFire_ReceiveKeepFireBurningItems : StoryBehaviour
{
    /// <summary>
    /// Key of the numeric actor-state value that counts items tried on the fire.
    /// </summary>
    private const string itemsTriedProperty = "lornevelItemsTriedOnFire";

    /// <summary>
    /// After DoInit, SetBusy keeps _target present exactly when this is false.
    /// </summary>
    private bool _busy;
    private BackpackItemTarget _target;
    /// <summary>
    /// Kept so the dialog-end handler knows which item to remove and which action code to send.
    /// </summary>
    private ItemPickedParams _ipp;

    private static readonly string onClickDialog = DialogNames.PA3_RavenOnClickEldur;

    /// <summary>
    /// Ids passed to the target in CreateTarget; OnItemPicked sends Eldur to the solving dialog and
    /// every other item to the feedback dialog.
    /// </summary>
    private static readonly ActorId[] acceptedItems = new ActorId[]
    {
        ActorId.Bellows,
        ActorId.FireStone,
        ActorId.Wood,
        ActorId.Eldur,
        ActorId.Oil
    };

    protected override void DoInit()
    {
        SetBusy(false);
        GetComponent<OriginalFireBehaviour>().ToggleFire(true);
    }

    void OnDestroy()
    {
        if (_target != null) Destroy(_target);
    }

    void SetBusy(bool value)
    {
        _busy = value;

        // While busy the target is removed, so no item can be dropped on the fire until the
        // running dialog ends.
        if (_busy && _target != null)
        {
            Destroy(_target);
            _target = null;
        }

        if (!_busy)
            CreateTarget();
    }

    void CreateTarget()
    {
        // Guards against a second BackpackItemTarget when SetBusy(false) runs while a target
        // already exists.
        if (_target != null)
            return;

        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, acceptedItems);
    }

    protected override void OnClickInRange()
    {
        if (!_busy)
        {
            SetBusy(true);

            // OnDialogFinished removes this listener again once the click dialog ends.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            GameController.Story.DialogMan.StartDialog(onClickDialog);
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Other dialogs ending leave the listener in place; only the click dialog unsubscribes and
        // makes the component idle.
        if (args.dialog == onClickDialog)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            SetBusy(false);
        }
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        _ipp = ipp;
        SetBusy(true);
        // Example: dropping Eldur plays the use-icon dialog, while dropping Wood plays the
        // feedback dialog, and OnItemPickedDialogFinished tells the two apart by dialog name.
        string dialog = ipp.pickedItem.ActorId == ActorId.Eldur ? DialogNames.PA3_RavenUseIconEldur : DialogNames.PA3_RavenFeedbackEldur;

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);
        GameController.Story.DialogMan.StartDialog(dialog);
    }

    void OnItemPickedDialogFinished(DialogMessageArgs args)
    {
        // Unsubscribes on the first dialog end, then removes the picked item in both outcomes and
        // passes args.ssr along.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnItemPickedDialogFinished);
        GameController.Story.BackPack.Remove(_ipp.pickedItem.Id, args.ssr);

        // unhappy flow: always a remark about some item
        if (args.dialog == DialogNames.PA3_RavenFeedbackEldur)
        {
            // increase total of items tried on original fire
            int previousItemsTried = (int)Actor.State.GetNumber(itemsTriedProperty);
            // Example: a stored 2 is cast to int and written back as 3.
            Actor.State.SetNumber(itemsTriedProperty, previousItemsTried + 1);
            args.ssr.Add(Actor.State, false);
            // Only the feedback path makes the component idle again, so another item can be tried.
            SetBusy(false);

            // Send exploring actions code
            switch (_ipp.pickedItem.ActorId)
            {
                // Eldur never reaches this switch because it plays the other dialog; each of the
                // other four accepted items sends its own action code.
                case ActorId.Bellows:
                    Actions.PressedButtonAction("usedbellows");
                    break;
                case ActorId.FireStone:
                    Actions.PressedButtonAction("usedfirestone");
                    break;
                case ActorId.Wood:
                    Actions.PressedButtonAction("usedwood");
                    break;
                case ActorId.Oil:
                    Actions.PressedButtonAction("usedoil");
                    break;
            }
        }
        else if (args.dialog == DialogNames.PA3_RavenUseIconEldur)
        {
            // The solving path leaves the component busy, so no target comes back, and the fire
            // goes out before the condition completes.
            GetComponent<OriginalFireBehaviour>().ToggleFire(false);
            GameController.Story.QuestMan.CompleteCondition(QuestId.PA3_KeepFireBurning, QuestConditions.PA3_KeepFireBurning.SolvedFireProblem, args.ssr);
        }

    }
}
