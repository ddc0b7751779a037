/*
 * Sells the chewing gum machine once MakeDreamMachine is assigned. A click starts the sale dialog.
 * Only an end at _purchaseNode starts the purchase coroutine, which waits for the result. On
 * success it unhighlights the actor, clears its behaviour and adds it to the backpack in one saved
 * request.
 */
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class SBP_ChewingGumMachine_ForSale : StoryBehaviour
{
    bool _busy;
    bool _canBeBought;
    /// <summary>
    /// Only a dialog ending at this node starts a purchase; any other end clears _busy so the
    /// player can click again.
    /// </summary>
    int _purchaseNode = 9;

    protected override void DoInit()
    {
        if (GameController.Story.QuestMan.IsAssigned(QuestId.PA1_MakeDreamMachine))
        {
            Actor.Highlighted = true;
            _canBeBought = true;
        }
    }

    protected override void OnClickInRange()
    {
        if (!_busy && _canBeBought)
        {
            _busy = true;
            // The listener is added per click and removed when this dialog ends, so it only lives
            // while the sale dialog is open.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            GameController.Story.DialogMan.StartDialog(DialogNames.PA1_JimmySellsChewingGumMachine);
        }
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.PA1_JimmySellsChewingGumMachine)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            if (args.node == _purchaseNode)
                StartCoroutine(DoPurchase());
            else
                _busy = false;
        }
    }

    IEnumerator DoPurchase()
    {
        Purchase purchase = Purchase.PurchaseGameObject(Actor.State.ObjectId);

        while (!purchase.IsCompleted)
            yield return null;

        switch (purchase.Result)
        {
            case PurchaseResult.Success:
                OnPurchaseResultSuccess();
                // The coin update follows the state change, so the backpack addition is already
                // requested before the coins are refreshed.
                MonoSingleton<ProfileMan>.Instance.Profile.UpdateCoins();
                break;
            default:
                MonoSingleton<UIController>.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
                break;
        }
    }

    void OnPurchaseResultSuccess()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        Actor.Highlighted = false;
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        ssr.Execute();
    }
}
