/*
 * Makes Micky wait for food: on init it adds a backpack item target that takes nuts and fruit. A
 * click plays a short dialog, and the target is removed until that dialog ends. OnItemPicked
 * checks for two of each item and plays either the use dialog or the feedback dialog. When the use
 * dialog ends, two nuts and two fruit are swapped for a chocolate pie and a loader check is
 * forced; when the feedback dialog ends, the target comes back. SetBusy ties the _busy flag to
 * whether _target exists.
 */
using Lornevel;
using Lornevel.Story;
using System.Linq;
using UnityEngine;

public class SBA_Micky_WaitingForFood : StoryBehaviour
{
    protected override void DoInit()
    {
        CreateTarget();
    }

    /// <summary>
    /// Exists only while not busy: SetBusy destroys it on true and builds a new one on false.
    /// </summary>
    BackpackItemTarget _target;

    void CreateTarget()
    {
        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, itemsToGive);
    }

    protected override void OnClickInRange()
    {
        // Ignores clicks while a dialog started by this behaviour is still running.
        if (_busy)
            return;

        // OnDialogEnded unsubscribes only for this dialog's name, so other dialogs ending in
        // between leave the listener in place.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        GameController.Story.DialogMan.StartDialog(DialogNames.AA4_MickyOnClickFruit);
        SetBusy(true);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        // On dialog fruit finished
        if (args.dialog == DialogNames.AA4_MickyOnClickFruit)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
            SetBusy(false);
        }
    }

    /// <summary>
    /// Shared by CreateTarget and the hand-in loop, and the order here is the order in which items
    /// are removed.
    /// </summary>
    static readonly ActorId[] itemsToGive = new[] { ActorId.Nuts, ActorId.Fruit };
                

    void OnItemPicked(ItemPickedParams pickedParams)
    {
        // Check if player has 2 nuts and 2 fruit in backpack.
        BackPack backPack = GameController.Story.BackPack;
        // Example: with 3 nuts and 1 fruit, hasTwoNuts is true and hasTwoFruit is false, so the
        // feedback dialog plays.
        bool hasTwoNuts = backPack.GetActorsWithObjectId(ActorId.Nuts).Count() >= neededAmountOfEachItem;
        bool hasTwoFruit = backPack.GetActorsWithObjectId(ActorId.Fruit).Count() >= neededAmountOfEachItem;

        // Busy is set for either outcome, but OnDialogFruitFinished clears it only after the
        // feedback dialog. The use dialog ends in a loader check instead.
        SetBusy(true);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFruitFinished);

        if (hasTwoNuts && hasTwoFruit)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.AA4_MickyUseIconFruit);
        }
        else
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.AA4_MickyFeedbackFruit);
        }
    }

    void SetBusy(bool busy)
    {
        _busy = busy;

        if (busy)
        {
            if (_target != null)
            {
                // Unity removes the component at the end of the frame, not at once. Nulling the
                // field lets a later CreateTarget add a new one without looking at the old one.
                Destroy(_target);
                _target = null;
            }
        }
        else
        {
            CreateTarget();
        }
    }

    void OnDialogFruitFinished(DialogMessageArgs args)
    {
        // On dialog fruit finished
        if (args.dialog == DialogNames.AA4_MickyUseIconFruit)
        {
            // Unsubscribes only when the dialog name matches, so unrelated dialogs ending leave
            // the listener active.
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFruitFinished);
            BackPack backPack = GameController.Story.BackPack;

            for (int i = 0; i < itemsToGive.Length; i++)
            {
                // ToArray copies the list once, so the indices stay valid while Remove changes the
                // backpack.
                var actors = backPack.GetActorsWithObjectId(itemsToGive[i]).ToArray();
                // On a shortfall the method returns early: items already removed in this loop stay
                // removed, no pie is given and busy stays true.
                if (actors.Length < neededAmountOfEachItem)
                {
                    Debug.LogError($"You need to handin {neededAmountOfEachItem} of the item {itemsToGive[i]}, but backpack only has {actors.Length}");
                    return;
                }

                // Removes exactly the needed count. Example: with 3 nuts, actors[0] and actors[1]
                // are removed and the third nut stays.
                for (int j = 0; j < neededAmountOfEachItem; j++)
                {
                    backPack.Remove(actors[j].Id, args.ssr);
                }
            }

            // The pie is added only after both item types are removed, with the same save request.
            var givenActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ChocolatePie);
            givenActor.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);

            // Busy is not cleared here. With the use dialog finished,
            // SBA_Micky_WaitingForFood_Loader picks the no-more-chocolate-spots behaviour instead
            // of this one.
            Actor.ForceLoaderCheck();
        }
        else if(args.dialog == DialogNames.AA4_MickyFeedbackFruit)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFruitFinished);
            SetBusy(false);
        }
    }

    /// <summary>
    /// Used both for the check in OnItemPicked and for the removal count on hand-in.
    /// </summary>
    const int neededAmountOfEachItem = 2;
    /// <summary>
    /// True while a dialog started by this behaviour runs and the item target is removed.
    /// </summary>
    bool _busy;
}
