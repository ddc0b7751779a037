/*
 * Sells this actor's object: a click in range opens the DisplayItemPanel with the actor's shop,
 * and BuyItem runs the purchase. On success, coins are refreshed and the actor is marked
 * "ispurchased". The DA4_Draken dialog state gets "boughtMouseShoes", and both states are saved
 * with the backpack addition before true is reported. Out of money reports false, and any other
 * result shows a generic error and also reports false.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class SaleMouseShoes : StoryBehaviour, IPurchaseHandler {

    protected override void DoInit() {
    }

    public void BuyItem(Actor actor, System.Action<bool> resultHander) {
        // The coroutine runs on the GameController instance rather than on this component.
        MonoSingleton<GameController>.Instance.StartCoroutine(DoBuyItem(actor, resultHander));
    }

    IEnumerator DoBuyItem(Actor actor, System.Action<bool> resultHandler) {
        MonoSingleton<UIController>.Instance.SetBusy(true);

        var purchase = Purchase.PurchaseGameObject(actor.State.ObjectId);
        // Polls once per frame until the purchase completes.
        while (!purchase.IsCompleted) {
            yield return null;
        }

        switch (purchase.Result) {
            case PurchaseResult.Success:
                OnPurchaseSuccess(actor, resultHandler);
                break;

            case PurchaseResult.OutOfMoney:
                if (resultHandler != null) {
                    resultHandler(false);
                }
                break;

            default:
                MonoSingleton<UIController>.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
                if (resultHandler != null) {
                    resultHandler(false);
                }
                break;
        }

        // Busy is cleared right after the switch, while the success path's save may still be
        // pending in its callback.
        MonoSingleton<UIController>.Instance.SetBusy(false);
    }

    void OnPurchaseSuccess(Actor actor, System.Action<bool> resultHandler) {
        MonoSingleton<Lornevel.Networking.ProfileMan>.Instance.Profile.UpdateCoins();

        actor.State.SetBool("ispurchased", true);

        DialogState dialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Draken);

        dialogState.SetBool("boughtMouseShoes", true);

        var ssr = new StateSaveRequest();

        ssr.Add(actor.State, false);
        ssr.Add(dialogState, false);
        actor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        // The handler gets true only once the save request has finished; addResult is not
        // inspected.
        ssr.Execute(addResult => {

            if (resultHandler != null) {
                resultHandler(true);
            }
        });
    }

    protected override void OnClickInRange() {
        MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", Actor.Info.shop);
    }
}
