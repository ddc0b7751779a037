/*
 * Runs a sell-by-dialog flow for an actor. A click in range starts the configured dialog. When
 * that dialog ends, the ending node decides whether a purchase follows. A purchase is polled to
 * completion, and on success the bought actor is duplicated into the backpack in one save request.
 * The _busy flag blocks a second click from starting the flow again until the dialog or purchase
 * is done.
 */
using System.Collections;
using System.Linq;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Story {
    public class SellingStoryBehaviour : StoryBehaviour {
        private SellingStoryBehaviourParameters _parameters;
        /// <summary>
        /// Set when a click starts the dialog. Cleared when the dialog ends without a purchase, or
        /// after any purchase result.
        /// </summary>
        private bool _busy;

        protected override void DoInit() {
            _parameters = this.GetParameters<SellingStoryBehaviourParameters>();
            Actor.Highlighted = _parameters.HighlightOnStart;
        }

        protected override void OnClickInRange() {
            if (!string.IsNullOrEmpty(_parameters.OnClickDialog) && !_busy) {
                _busy = true;
                // The listener is added for each accepted click and is removed only when the
                // matching dialog ends.
                Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
                GameController.Story.DialogMan.StartDialog(_parameters.OnClickDialog);
            }
        }

        private void OnDialogFinished(DialogMessageArgs args) {
            // Other dialogs that end while this one is open are ignored, and the listener stays
            // subscribed.
            if (args.dialog != _parameters.OnClickDialog) {
                return;
            }
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            // Clears the highlight when DisableHighlightOnDialog is true and leaves it unchanged
            // otherwise.
            Actor.Highlighted &= !_parameters.DisableHighlightOnDialog;

            // All four must hold. For example, with accepted nodes configured, the dialog ending
            // on one of them, AmountOfItemsToGive 2 and a set actor id, a purchase starts. Ending
            // on any other node skips it.
            var doesPurchase = _parameters.HasAcceptedDialogNodes 
                && _parameters.GetAcceptedDialogNodes().Contains(args.node)
                && _parameters.AmountOfItemsToGive > 0
                && _parameters.ActorIdToPurchase != ActorId.None;
            // The subclass hook runs before the purchase coroutine starts, so it sees whether a
            // purchase is about to happen, but not its result.
            AfterDialog(args, doesPurchase);
            if (doesPurchase) {
                StartCoroutine(DoPurchase());
            } else {
                _busy = false;
            }
        }

        protected virtual void AfterDialog(DialogMessageArgs args, bool isPurchasing) { }

        private IEnumerator DoPurchase() {
            var purchase = Purchase.PurchaseGameObject((int)_parameters.ActorIdToPurchase);
            // Polls once per frame until the purchase reports completion.
            while (!purchase.IsCompleted) {
                yield return null;
            }
            switch(purchase.Result) {
                case PurchaseResult.Success:
                    var actorMan = GameController.Story.ActorMan;
                    var original = actorMan.FindActorByObjectId((int) _parameters.ActorIdToPurchase);
                    var ssr = new StateSaveRequest();
                    // Each duplicate is made from the original actor's id, and all of them go into
                    // one request, so 3 items give three duplicates saved with a single Execute.
                    for (int i = 0; i < _parameters.AmountOfItemsToGive; i++) {
                       var newItem = actorMan.CreateDuplicate(original.Id);
                       newItem.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
                    }
                    ssr.Execute();
                    Actor.ForceLoaderCheck();
                    MonoSingleton<ProfileMan>.Instance.Profile.UpdateCoins();
                    break;
                case PurchaseResult.OutOfMoney:
                    Debug.LogWarning("SellingStoryBehaviour OutOfMoney\nShould be handled by dialog using the custom 'GotEnoughKwetonsFor' DialogConditionParser function.");
                    MonoSingleton<UIController>.Instance.DisplayMessage(GlobalNames.OutOfMoneyMessage);
                    break;
                case PurchaseResult.Unknown:
                case PurchaseResult.NoConnection:
                default:
                    MonoSingleton<UIController>.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
                    break;
            }
            // Reached on every purchase result, so a new click can start the dialog again.
            _busy = false;
        }
    }
}
