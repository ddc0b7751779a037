/*
 * Keeps a saved set of ingredient ids whose storeroom stock gets refilled, plus a fixed table of
 * spawn point names for each id. Just before the storeroom scene loads, each id in the set with no
 * actor left in the store gets one new actor per spawn point. Each id's new actors are saved
 * through one save request. The activate and disable methods only edit the set and add it to the
 * caller's request, so the caller must execute that request to persist the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lornevel.Story
{
	public class Storage
	{
		#region private
		/// <summary>
		/// Fixed spawn point names for each id. The array length is how many actors one refill
		/// creates, for example four for bananas. An id without an entry can never be refilled.
		/// </summary>
		Dictionary<ActorId,string[]> storeSpawns;
		StorageState state;
		#endregion

		#region init-kill

		public Storage(StorageState state)
		{
			storeSpawns = new Dictionary<ActorId, string[]>();
			storeSpawns.Add(ActorId.Bananas, new string[] { "BananaSpawn0", "BananaSpawn1", "BananaSpawn2", "BananaSpawn3" });
			storeSpawns.Add(ActorId.Garlic, new string[] { "GarlicSpawn0", "GarlicSpawn1" });
			storeSpawns.Add(ActorId.Apple, new string[] { "AppleSpawn0", "AppleSpawn1", "AppleSpawn2", "AppleSpawn3" });
			storeSpawns.Add(ActorId.Raisin, new string[] { "RaisinSpawn0", "RaisinSpawn1" });
			storeSpawns.Add(ActorId.Lemon, new string[] { "LemonSpawn0", "LemonSpawn1" });
			storeSpawns.Add(ActorId.WhiteDust, new string[] { "PaintSpawn" }); 

			this.state = state;
            Messenger.AddListener<string>(Messages.PreSceneLoad, PreSceneLoad);
		}

		public void Unload()
		{
			Messenger.RemoveListener<string>(Messages.PreSceneLoad, PreSceneLoad);
		}
		#endregion

		private void PreSceneLoad(string scene)
		{
			if(scene == GlobalNames.StoreRoomSceneName) RefillStoreroom();
		}

		private void RefillStoreroom()
		{
			Actor[] actorsAlreadyInStore = GameController.Story.ActorMan.GetActorsInStore().ToArray();
			foreach(ActorId aId in state.ActorsToRefill)
			{
				if(!storeSpawns.ContainsKey(aId))
				{
					Debug.LogError("Storeroom has no spawns for " + aId);
					continue;
				}
				// Refill is all or nothing: if one banana out of four is left, no bananas are
				// created this time.
				if(actorsAlreadyInStore.Any(a => a.ActorId == aId)) continue;
				StateSaveRequest ssr = new StateSaveRequest();

				foreach(string spawn in storeSpawns[aId])
				{
					Actor template = GameController.Story.ActorMan.FindActorByObjectId(aId);
					Actor newActor = GameController.Story.ActorMan.CreateNewActor(template);

					newActor.State.CurrentBehaviour = "StoreRoomIngredient";
					newActor.State.SpawnPoint = spawn;
					newActor.State.CurrentScene = GlobalNames.StoreRoomSceneName;

					newActor.Init(GameController.Instance.CurrentScene);
					
					ssr.Add(newActor.State);
				}
				// Executed once per id after all of that id's spawn points, so each id's new actor
				// states are saved together.
				ssr.Execute();
			}
		}

		public void ActivateItemSpawning(IEnumerable<ActorId> actors, StateSaveRequest ssr)
		{
			foreach(ActorId a in actors) ActivateItemSpawning(a, ssr);
		}

		public void ActivateItemSpawning(ActorId aId, StateSaveRequest ssr)
		{
			// Returns without touching the request if the id has no spawn table or is already in
			// the set, so repeated calls add nothing.
			if(!storeSpawns.ContainsKey(aId)) return;
			if(state.ActorsToRefill.Contains(aId)) return;

			state.AddToRefill(aId);
			ssr.Add(state);
		}

		public void DisableItemSpawning(ActorId aId, StateSaveRequest ssr)
		{
			state.RemoveFromRefill(aId);
			ssr.Add(state);
		}

		public void DisableAllItemSpawning(StateSaveRequest ssr)
		{
			state.ClearRefill();
			ssr.Add(state);
		}

		public bool IsItemSpawning(ActorId id)
		{
			return state.ActorsToRefill.Contains(id);
		}
	}
}
