/*
 * Keeps the player's backpack as an in-memory list of actors, each at a slot index, mirrored into
 * a BackPackState that is saved through StateSaveRequest. Stackable actors with the same object id
 * share one index, up to 36 per index; others take the lowest free index. SyncWithState fills the
 * list from saved state, and Add and Remove update both the list and the state. Items in the
 * backpack are parked with physics off under a hidden parent far below the world. Containment
 * checks read the state, while slot and content queries read the list.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Story
{
    public class BackPack
    {
        #region Members

        /// <summary>
        /// Several items may share one index, which forms a stack.
        /// </summary>
        private readonly List<BackPackItem> actors = new List<BackPackItem>();
        private static readonly int InstanceLimit = 36;
        private readonly BackPackState state;
        private readonly ActorManager actorManager;
        /// <summary>
        /// Created lazily by BackpackParent and kept across scene loads until Unload.
        /// </summary>
        private GameObject backpackParent;

        private class BackPackItem
        {
            public int index;
            public Actor actor;
        }
        #endregion

        #region Properties
        public int HighestIndex
        {
            // Gives 0 both when the backpack is empty and when the only index used is 0.
            get { return actors.Count == 0 ? 0 : actors.Max(bpi => bpi.index); }
        }
        #endregion

        #region Constructor
        public BackPack(ActorManager actorManager, BackPackState state)
        {
            this.state = state;
            this.actorManager = actorManager;
        }
        #endregion

        #region WorldLoad/Change

        public void Unload()
        {
            Object.Destroy(backpackParent);
        }

        private GameObject BackpackParent
        {
            get
            {
                if (backpackParent == null)
                {
                    backpackParent = new GameObject("_BackPack");
                    // Placed 10000 units down so parked items are out of sight.
                    backpackParent.transform.position = Vector3.down * 10000;
                    Object.DontDestroyOnLoad(backpackParent);
                }
                return backpackParent;
            }
        }
        #endregion

        #region PublicFunctions
        public void SyncWithState()
        {
            int arrayLength = state.GetArrayLength("actors");
            // Items are appended to the list, which is sized for the saved entries.
            actors.Capacity = arrayLength;

            for (int i = 0; i < arrayLength; i++)
            {
                JSONObject arrObj = state.GetArrayValue("actors", i).Obj;
                string actorId = arrObj.GetString("id");
                var actor = actorManager.GetActorByStateId(actorId);
                if (actor == null)
                {
                    // Unknown ids are logged, as an error in the editor and a warning elsewhere,
                    // and skipped.
                    if (Application.isEditor)
                        Debug.LogErrorFormat("Item with id '{0}' is referenced in the backpack, but no actor has that id", actorId);
                    else
                        Debug.LogWarningFormat("Item with id '{0}' is referenced in the backpack, but no actor has that id", actorId);
                }
                else
                {
                    actors.Add(new BackPackItem { index = (int)arrObj.GetNumber("index"), actor = actor });
                }
            }
        }

        public void SpawnInBackPack(Actor actor)
        {
            // The instance is created asynchronously; in the callback its Rigidbody is removed so
            // it does not fall before being parked.
            actor.CreateBackstageInstance(a =>
            {
                Rigidbody rigids = a.ActorInstance.GetComponent<Rigidbody>();
                if (rigids != null)
                {
                    Object.Destroy(rigids);
                }
                SpawnInBackPack(a.ActorInstance);
            });
        }

        public void SpawnInBackPack(GameObject instance)
        {
            if (instance != null)
            {
                instance.SetActive(true);
                // Reparented under the hidden parent and reset locally, so it sits at the parent's
                // position.
                instance.transform.parent = BackpackParent.transform;
                instance.transform.ResetLocal();
                ActorInfo actorInfo = instance.GetComponent<ActorInfo>();
                if (actorInfo != null)
                    actorInfo.PhysicsEnabled = false;
                // Stops running tweens so they cannot move it out of the backpack.
                iTween.Stop(instance);
            }
            else
            {
                Debug.LogError("Spawn in backpack without an actor instance");
            }
        }

        public bool ContainsGarbageItems
        {
            get
            {
                // True if any item is flagged isgarbage, is a garbage bag holding actors, or is a
                // full garbage bag.
                return actors.Any(a =>
                    (a.actor.State.GetBool("isgarbage") ||
                    (a.actor.ActorId == ActorId.GarbageBag && a.actor.State.GetArrayLength("actors") > 0) ||
                    a.actor.ActorId == ActorId.GarbageBagFull));
            }
        }

        public List<string> GetClothesInBackPack(bool male)
        {
            // Cloth ids of equippable items for the given gender, skipping empty ids; duplicates
            // are kept.
            return actors.Select(bpi => bpi.actor).Where(a =>
                a.State.CanBeEquipped).Select(a => a.GetClothId(male)).Where(id => !string.IsNullOrEmpty(id)).ToList();
        }

        public void RemoveClothesFromBackpack()
        {
            var ssr = new StateSaveRequest();
            bool ismale = MonoSingleton<ProfileMan>.Instance.Profile.IsProfileMale;
            // Ids are collected into an array first because Remove changes the list being
            // searched.
            string[] itemsToRemove =
                actors.Where(
                    bpi => bpi.actor.State.CanBeEquipped && GameController.Instance.PlayerCreator.IsInDressroomItem(bpi.actor.GetClothId(ismale)))
                    .Select(bpi => bpi.actor.Id).ToArray();

            foreach (var i in itemsToRemove)
            {
                Remove(i, ssr);
            }
            // Saves the state once for all the removals.
            ssr.Execute();
        }

        public IEnumerable<string> GetActorsWithString(string contentId)
        {
            // Distinct non-empty values of the given state key across all items.
            return actors.Select(bpi => bpi.actor).Where(a => !string.IsNullOrEmpty(a.State.GetString(contentId))).Select(a => a.State.GetString(contentId)).Distinct();
        }

        public IEnumerable<string> GetActorsWithBool(string contentId)
        {
            // Distinct actor names whose given bool is set, in backpack order.
            List<string> names = new List<string>();
            foreach (var bpi in actors)
            {
                var actor = bpi.actor;
                if (actor.State.GetBool(contentId) && !names.Contains(actor.Name))
                {
                    names.Add(actor.Name);
                }
            }
            return names;
        }

        public void UseFoodGameItems(List<string> itemsUsed)
        {
            StateSaveRequest ssr = new StateSaveRequest();
            int itemsUsedCount = itemsUsed.Count;
            // Lower-cases the caller's list in place so names compare without case.
            for (int i = 0; i < itemsUsedCount; i++)
            {
                itemsUsed[i] = itemsUsed[i].ToLower();
            }
            // Walks backwards because Remove takes items out of the list, which would shift later
            // positions. Each matching name is used up once, so two apple entries remove at most
            // two apples; reusable items are kept.
            for (int i = actors.Count - 1; i >= 0; i--)
            {
                string actorName = actors[i].actor.Name.ToLower();
                if (itemsUsed.Contains(actorName) && !actors[i].actor.State.GetBool("reusable"))
                {
                    itemsUsed.Remove(actorName);
                    Remove(actors[i].actor.Id, ssr);
                }
            }
            ssr.Execute();
        }

        public int[] GetChargeableObjects()
        {
            // Object ids of chargeable items that are not fully charged, each listed once.
            return actors.Select(bpi => bpi.actor).Where(a => a.State.IsChargeable && !a.State.IsFullyCharged).Select(a => a.State.ObjectId).Distinct().ToArray();
        }

        public int[] GetFillableObjects()
        {
            return actors.Select(bpi => bpi.actor).Where(a => a.State.IsFillable).Select(a => a.State.ObjectId).Distinct().ToArray();
        }

        public Actor GetFirstActorAt(int index)
        {
            // First match in list order; null for an empty index.
            var actor = actors.FirstOrDefault(bpi => bpi.index == index);
            return actor == null ? null : actor.actor;
        }

        public bool ContainsActor(string actorid)
        {
            return state.ContainsActor(actorid);
        }

        public bool ContainsActorByObjectId(ActorId id)
        {
            return ContainsActorByObjectId((int)id);
        }

        public bool ContainsActorsByObjectId(ActorId[] ids)
        {
            bool result = true;
            int length = ids.Length;
            // Checks the ids in turn and stops at the first missing one; an empty array gives
            // true.
            for (int i = 0; i < length && result; result &= ContainsActorByObjectId(ids[i]), i++)
            {}
            return result;
        }

        public bool ContainsActorByObjectId(int objectId)
        {
            // True if any actor with that object id has its id in the saved state.
            return GameController.Story.ActorMan.FindActorsByObjectId(objectId).Any(a => ContainsActor(a.Id));
        }

        public int IndexOfObjectId(int objectId)
        {
            var actor = actors.FirstOrDefault(bpi => bpi.actor.State.ObjectId == objectId);
            // Gives -1 when no item has that object id.
            return actor == null ? -1 : actor.index;
        }

        public Actor GetFirstActorByObjectId(ActorId id)
        {
            return GetFirstActorByObjectId((int)id);
        }

        public Actor GetFirstActorByObjectId(int objectId)
        {
            return GameController.Story.ActorMan.FindActorsByObjectId(objectId).FirstOrDefault(a => ContainsActor(a.Id));
        }

        public IEnumerable<Actor> GetActorsWithObjectId(ActorId id)
        {
            return GetActorsWithObjectId((int)id);
        }

        public IEnumerable<Actor> GetActorsWithObjectId(int objectId)
        {
            return GameController.Story.ActorMan.FindActorsByObjectId(objectId).Where(a => ContainsActor(a.Id));
        }

        public int GetInstanceCount(int index)
        {
            return actors.Count(bpi => bpi.index == index);
        }

        public void Add(Actor actor, StateSaveRequest request)
        {
            if (actor == null)
                return;

            // An actor already in the state is ignored.
            if (ContainsActor(actor.Id))
                return;

            int index;
            BackPackItem match = null;

            // Only stackable actors join an existing stack with the same object id.
            if(actor.State.Stackable)
                match = actors.FirstOrDefault(bpi => bpi.actor.State.ObjectId == actor.State.ObjectId);

            if (match != null)
            {
                // A stack holding 36 refuses the actor: it is logged, and nothing is added or
                // saved.
                if (GetInstanceCount(match.index) >= InstanceLimit)
                {
                    Debug.LogWarning(string.Format("Instance Limit reached for {0}, index {1}", actor.Name, match.index));
                    return;
                }
                index = match.index;
            }
            else
            {
                index = GetFirstEmptyIndex();
            }

            actors.Add(new BackPackItem
            {
                index = index,
                actor = actor
            });
            state.Add(actor.Id, index);
            // Without a request, the actor and backpack states are saved at once; otherwise they
            // join the caller's request to be saved later.
            if (request == null)
            {
                var ssr = new StateSaveRequest();
                ssr.Add(actor.State, true);
                ssr.Add(state, false);
                ssr.Execute();
            }
            else
            {
                request.Add(actor.State, true);
                request.Add(state, false);
            }
            SpawnInBackPack(actor);
        }

        private int GetFirstEmptyIndex()
        {
            // Returns the lowest unused index: indices 0, 1 and 3 give 2, indices 0, 1 and 2 give
            // 3, and an empty backpack gives 0.
            for (int i = 0; i <= HighestIndex; i++)
            {
                if (actors.All(bpi => bpi.index != i))
                {
                    return i;
                }
            }
            return HighestIndex + 1;
        }

        //does NOT start the request on purpose, as we might want to move multiple actors before saving, do not forget to send the request anywhere
        public void Remove(string actorId, StateSaveRequest request)
        {
            DoRemove(actorId);
            // The state is added even when the actor was not in the backpack.
            request.Add(state, false);
        }

        private bool DoRemove(string actorId)
        {
            // Returns false when the state does not hold the actor.
            if (!ContainsActor(actorId))
                return false;

            var item = actors.First(bpi => bpi.actor.Id == actorId);

            if (item.actor.HasActorInstance)
            {
                // Leaving the backpack turns physics back on for a spawned instance.
                item.actor.Info.PhysicsEnabled = true;
            }

            actors.Remove(item);
            state.Remove(actorId);
            return true;
        }

        public void MoveTo(Actor actor, int newIndex)
        {
            var currentItem = actors.FirstOrDefault(bpi => bpi.actor.Id == actor.Id);
            if (currentItem == null)
            {
                Debug.LogError("Cannot move an actor that is not in the backpack");
                return;
            }
            // The whole stack at the actor's index moves, not just this actor.
            var currentStack = actors.Where(bpi => bpi.index == currentItem.index).ToArray();
            var newStack = actors.Where(bpi => bpi.index == newIndex).ToArray();

            // An occupied target swaps places: moving from 2 to 5 sends the items at 5 to index 2
            // and this stack to 5.
            if(newStack.Any())
            {
                int newStackIndex = currentItem.index;
                foreach(var item in newStack)
                {
                    item.index = newStackIndex;
                    state.Add(item.actor.Id, newStackIndex);
                }
            }
            else
            {
                // With a free target, the old state entries are removed before being added again
                // at the new index.
                foreach (var item in currentStack)
                {
                    state.Remove(item.actor.Id);
                }
            }
            foreach (var item in currentStack)
            {
                item.index = newIndex;
                state.Add(item.actor.Id, newIndex);
            }
            // Saves at once, unlike Add and Remove when they are given a request.
            StateSaveRequest.SaveState(state);
        }

        /// <summary>
        /// Turns on hand discarding for every backpack actor with one of the given object ids; the
        /// states are added to the request, which the caller must execute.
        /// </summary>
        public void MakeItemsDiscardable(ActorId[] actorsToDiscard, StateSaveRequest ssr)
        {
            for (int i = 0, len = actorsToDiscard.Length; i < len; i++)
            {
                ActorId id = actorsToDiscard[i];
                var actors = GetActorsWithObjectId(id);
                foreach (Actor actor in actors)
                {
                    actor.State.DiscardByHandEnabled = true;
                    ssr.Add(actor.State, false);
                }
            }
        }
        #endregion
    }
}
