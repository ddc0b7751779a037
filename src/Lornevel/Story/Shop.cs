/*
 * Wraps a ShopState that lists actor state ids for sale and moves actors in and out of it. Each
 * change saves actor and shop state, either at once or through a StateSaveRequest the caller
 * supplies and executes. Buying runs as a coroutine on GameController and waits for a Purchase. On
 * success it refreshes coins and removes single-purchase items from the shop, saving that change.
 * It then marks the item, or a duplicate for multi-buy items, as purchased, adds it to the
 * backpack, completes any linked quest condition and saves again. Only after that save are the
 * result callback and the ItemPurchased broadcast issued.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Story
{
    public class Shop : IPurchaseHandler
    {
        private readonly ShopState state;
        private GameObject shopParent;

        public Shop(ShopState state)
        {
            this.state = state;
        }

        private GameObject ShopParent
        {
            get
            {
                // Unity's == null is also true for a destroyed object, so a fresh parent is
                // created if the old one was destroyed, for example by a scene change.
                if (shopParent == null)
                {
                    shopParent = new GameObject("_Shop");
                    // Vector3.down*12000f puts the parent at (0, -12000, 0), far below normal
                    // scene content.
                    shopParent.transform.position = Vector3.down*12000f;
                }

                return shopParent;
            }
        }

        public System.Collections.Generic.List<Actor> GetActors()
        {
            var actors = new System.Collections.Generic.List<Actor>();
            System.Collections.Generic.IEnumerable<string> ids = state.GetIds();

            foreach (string id in ids)
            {
                Actor actor = ActorManager.Instance.GetActorByStateId(id);

                
                // An id with no matching actor is dropped from the in-memory shop state here, so
                // it no longer shows up in later calls; this removal is not saved.
                if (actor == null)
                {
                    Debug.LogWarning("Failed to find an actor stateid that was registered in the shop - probably means that the storystate of another actor wasn't saved correctly.");
                    state.Remove(id);
                    continue;
                }

                actors.Add(actor);
            }

            return actors;
        }

        public void SetForSale(Actor actor)
        {
            // Shop is not a MonoBehaviour, so its coroutines run on GameController.Instance.
            GameController.Instance.StartCoroutine(DoSetForSale(actor, null));
        }

        public void SetForSale(Actor actor, StateSaveRequest request)
        {
            GameController.Instance.StartCoroutine(DoSetForSale(actor, request));
        }

        public IEnumerator DoSetForSale(Actor actor, StateSaveRequest request)
        {
            // Wraps the single actor in an array and waits for the batch version to finish.
            yield return
                GameController.Instance.StartCoroutine(DoSetForSale(new[] {actor}, request));
        }

        public IEnumerator DoSetForSale(IEnumerable<Actor> actors, StateSaveRequest request)
        {
            foreach (Actor actor in actors)
            {
                if (state.ContainsActor(actor.Id))
                {
                    Debug.LogWarning(string.Format("{0} is allready for sale", actor.Name));
                    continue;
                }

                // Clearing scene and spawn point takes the actor out of any scene placement while
                // it is listed in the shop.
                actor.State.CurrentScene = string.Empty;
                actor.State.SpawnPoint = string.Empty;

                // The CanBuyMultiple flag is stored with the id, and the purchase path later reads
                // it back through state.CanBuyMultiple.
                state.Add(actor.Id, actor.State.CanBuyMultiple);

                // With no request the actor and shop states are saved per actor at once; otherwise
                // they are only queued, and the caller must execute the request.
                if (request == null)
                {
                    var staterequest = new StateSaveRequest();
                    staterequest.Add(actor.State, false);
                    staterequest.Add(state, false);
                    staterequest.Execute();
                }
                else
                {
                    request.Add(actor.State, false);
                    request.Add(state, false);
                }

                // The actor is re-initialised in the current scene, and the loop waits for
                // IsInitialized before the next actor, so actors initialise one at a time.
                actor.Init(GameController.Instance.CurrentScene);

                while (!actor.IsInitialized)
                {
                    yield return null;
                }
            }
            // ShopChanged is broadcast once after the loop, even when every actor was skipped.
            Messenger.Broadcast(Messages.ShopChanged);
        }

        /// <summary>
        /// Unlike DoSetForSale, this runs synchronously and does not reinitialise the actors or
        /// restore their scene placement.
        /// </summary>
        public void DoNotSetForSale(IEnumerable<Actor> actors, StateSaveRequest request)
        {
            foreach (Actor actor in actors)
            {
                if (!state.ContainsActor(actor.Id))
                {
                    Debug.LogWarning(string.Format("{0} is not for sale", actor.Name));
                    continue;
                }

                state.Remove(actor.Id);

                if (request == null)
                {
                    var staterequest = new StateSaveRequest();
                    staterequest.Add(actor.State, false);
                    staterequest.Add(state, false);
                    staterequest.Execute();
                }
                else
                {
                    request.Add(actor.State, false);
                    request.Add(state, false);
                }
            }
            Messenger.Broadcast(Messages.ShopChanged);
        }

        public bool ContainsActor(string actorid)
        {
            return state.ContainsActor(actorid);
        }

        public bool ContainsActorByObjectId(ActorId actor)
        {
            // The ActorId enum value is used directly as the numeric object id.
            return ContainsActorByObjectId((int) actor);
        }

        public bool ContainsActorByObjectId(int objectid)
        {
            // True if any actor sharing this object id is listed, so duplicates of one object all
            // count.
            return
                GameController.Story.ActorMan.FindActorsByObjectId(objectid)
                    .Any(a => state.ContainsActor(a.Id));
        }

        public void BuyItem(Actor actor, System.Action<bool> resultHandler)
        {
            GameController.Instance.StartCoroutine(DoBuyItem(actor, resultHandler));
        }

        public void SpawnInShop(GameObject instance)
        {
            // Instances are deactivated and parented under the far-off shop parent, so they stay
            // out of sight.
            instance.SetActive(false);
            instance.transform.parent = ShopParent.transform;
        }

        public IEnumerator DoBuyItem(Actor actor, System.Action<bool> resultHandler)
        {
            // Returns without calling resultHandler and without touching the busy state.
            if (!ContainsActor(actor.Id))
            {
                Debug.LogWarning("Actor is not for sale!");
                yield break;
            }

            // SetBusy(false) at the end runs once the switch returns, not when the save callbacks
            // started in OnPurchaseSuccess complete.
            UIController.Instance.SetBusy(true);

            var purchase = Purchase.PurchaseGameObject(actor.State.ObjectId);

            while (!purchase.IsCompleted)
            {
                yield return null;
            }


            switch (purchase.Result)
            {
                case PurchaseResult.Success:

                    OnPurchaseSuccess(actor, resultHandler);
                    break;

                // OutOfMoney reports failure with no message, while any other non-success result
                // also shows the generic error message.
                case PurchaseResult.OutOfMoney:


                    if (resultHandler != null)
                        resultHandler(false);
                    break;

                default:

                    UIController.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);

                    if (resultHandler != null)
                        resultHandler(false);
                    break;
            }

            UIController.Instance.SetBusy(false);
        }

        private void OnPurchaseSuccess(Actor actor, System.Action<bool> resultHandler)
        {
            // After the purchase, update the coins.
            ProfileMan.Instance.Profile.UpdateCoins();



            // Remove the item from the shop
            var removeRequest = new StateSaveRequest();

            // Multi-buy items stay listed; only single-purchase items are removed from the shop.
            if (!state.CanBuyMultiple(actor.Id))
            {
                state.Remove(actor.Id);
                removeRequest.Add(state, false);
            }


            // Execute runs even when nothing was added (multi-buy case); its callback decides
            // whether the backpack step happens.
            removeRequest.Execute(removeResult =>
            {
                if (removeResult.SavedSuccesfull)
                {
                    // Add it to the backpack.
                    FinalizePurchase(actor, resultHandler);
                }
                else
                {
                    // A failed shop save reports false, and the item is not added to the backpack.
                    if (resultHandler != null)
                        resultHandler(false);
                }
            });
        }

        private void FinalizePurchase(Actor actor, System.Action<bool> resultHandler)
        {
            Actor purchasedItem = actor;

            // For multi-buy items the listed actor stays in the shop and a freshly initialised
            // duplicate is what the player receives.
            if (state.CanBuyMultiple(actor.Id))
            {
                Actor dupe = GameController.Story.ActorMan.CreateDuplicate(actor.Id);
                dupe.Init(GameController.Instance.CurrentScene);
                purchasedItem = dupe;
            }


            // One final step: Add it to the back pack!
            var addrequest = new StateSaveRequest();
            purchasedItem.State.SetBool("ispurchased", true);
            purchasedItem.AddToBackPack(addrequest, AddToBackpackAcquireOption.Never);

            // The quest condition is queued on the same request as the backpack change, so both
            // are saved by one Execute.
            if (actor.State.QuestIdOnPurchase != QuestId.None)
            {
                GameController.Story.QuestMan.CompleteCondition(actor.State.QuestIdOnPurchase,
                                                                actor.State.QuestConditionOnPurchase, addrequest);
            }


            addrequest.Execute(addResult =>
            {
                if (purchasedItem.CurrentBehaviour != null)
                {
                    purchasedItem.CurrentBehaviour.OnPurchased();
                }

                if (resultHandler != null)
                    resultHandler(true);

                // The broadcast carries the listed actor, not the duplicate created for multi-buy
                // items.
                Messenger.Broadcast<Actor>(Messages.ItemPurchased, actor);
            });
        }
    }
}
