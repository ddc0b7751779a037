/*
 * Central registry of story actors keyed by state id, plus a list of player-interest transforms
 * and the state-id requests collected while a scene loads. StateId components queue requests
 * through RequestSceneActor; StartActors then runs CheckSceneActorRequests to create or reuse an
 * actor for each request and initialise it with that request, initialises every other actor for
 * the scene, and clears the queue. Actors are reinitialised on each PreSceneLoad message, and
 * Unload unloads them, empties all three collections and unsubscribes from that message. Deletion
 * is asynchronous: an actor leaves the dictionary only after the profile service confirms the
 * delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lornevel.Networking;
using UnityEngine;
using Lornevel;

namespace Lornevel.Story
{
    public sealed class ActorManager
    {
		/// <summary>
		/// Keyed by state id; AddActor, CreateDuplicate and CreateNewActor are the methods that
		/// insert into it.
		/// </summary>
		private readonly Dictionary<string, Actor> actors = new Dictionary<string, Actor>();
		private readonly List<Transform> interestingObjects = new List<Transform>();
        /// <summary>
        /// Pending StateId requests for the scene being loaded; emptied at the end of StartActors.
        /// </summary>
        private readonly List<StateId> currentSceneRequests = new List<StateId>();

        public ActorManager()
        {
            // The subscription lives until Unload removes it.
            Messenger.AddListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
        }

        public static ActorManager Instance { get { return GameController.Story.ActorMan; } }

        void OnPreSceneLoad(string nextScene)
        {
            foreach (var actor in actors.Values) {
                actor.Reinitialize();
            }
        }

        public void Unload()
        {
            foreach (var actor in actors.Values) {
                actor.Unload();
            }

            actors.Clear();
            interestingObjects.Clear();
            currentSceneRequests.Clear();
            Messenger.RemoveListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
        }

		public bool AreActorsStarted {
			get {
				// An empty registry reports not started, so waiters keep waiting until actors have
				// been added.
				return actors.Count > 0 && actors.Count(a => !a.Value.IsInitialized) == 0;
			}
		}

		public string[] GetNeededActorOnelinerBundleNames(string scene)
		{
			// For each actor in the scene with a oneliner bundle, the alternative bundle name is
			// used if present, otherwise the actor's name.
			return actors
				.Where(a => a.Value.State.CurrentScene == scene && a.Value.State.HasOnelinerbundle)
				.Select(a => a.Value.State.HasAltOnelinerbundle ? a.Value.State.AltOnelinerbundle : a.Value.Name)
				.ToArray();
		}

		public IEnumerable<Actor> GetActorsOnMap(IEnumerable<string> scenesInMap)
		{
			// An actor is shown on the map if it has a spawn value, is in one of the given scenes,
			// has a map icon or a non-zero quest status, and either has no scene object or has one
			// that is active or backstage.
			return actors.Values.Where(a => (
                a.State.HasValue("spawn") && 
                scenesInMap.Contains(a.State.CurrentScene) && 
                (!string.IsNullOrEmpty(a.State.MapIcon) || a.State.CurrentQuestStatus != 0) && 
            (!a.ActorInstance || a.ActorInstance.activeInHierarchy || a.CheckIsBackstage())));
		}

		public IEnumerable<Actor> GetActorsInStore()
		{
			return actors.Select(kvp => kvp.Value).Where(a => a.State.CurrentScene == GlobalNames.StoreRoomSceneName);
		}

		public IEnumerable<Actor> GetSpawnedActors()
		{
			return actors.Where(kvp => kvp.Value.ActorInstance != null).Select(kvp => kvp.Value);
		}

        public void DeleteActor(string id)
        {
            if (actors.ContainsKey(id))
            {
                // The callback runs when the profile request completes; until then the actor
                // remains registered and its scene object stays alive.
                ProfileMan.Instance.DeleteData(string.Format("child/states/{0}", id), (ProfileRequestData data) =>
                {
                    var actor = actors[id];
                    if (data.Error == ProfileErrors.None)
                    {
                        actors.Remove(id);
                        if (actor.ActorInstance != null)
                        {
                            UnityEngine.Object.Destroy(actor.ActorInstance);
                        }
                    }
                    else
                    {
                        Debug.LogError(string.Format("Failed to delete an actor with name {0}", actor.Name));
                    }
                });
            }
        }

        public Actor GetActorByStateId(string id)
		{
			// Returns null for unknown ids instead of throwing.
			return actors.ContainsKey(id) ? actors[id] : null;
		}

        public Actor FindActorByName(string name)
        {
            // Matches on State.Name and returns the first hit in dictionary order, which is
            // unspecified when names repeat.
            return actors.Values.FirstOrDefault(actor => actor.State.Name == name);
        }

        public Actor[] FindActorsByName(string name)
        {
            // Compares Actor.Name, not State.Name as FindActorByName does.
            return actors.Values.Where(actor => actor.Name == name).ToArray();
        }

        public Actor FindActorByObjectId(ActorId id)
		{
			// The ActorId enum overloads forward its integer value to the int overloads.
			return FindActorByObjectId((int)id);
		}

        public Actor FindActorByObjectId(int id)
        {
            return actors.Values.FirstOrDefault(actor => actor.State.ObjectId == id);
        }

		public IEnumerable<Actor> FindActorsByObjectId(ActorId id)
		{
			return FindActorsByObjectId((int)id);
		}

		public IEnumerable<Actor> FindActorsByObjectId(int objectid)
		{
			return actors.Values.Where(a => a.State.ObjectId == objectid);
		}

        public void AddActor(JSONObject state, JSONObject data)
        {
			var actorState = new ActorState(state, data);
			var actor = new Actor(actorState);
			// Dictionary.Add throws if an actor with the same state id already exists.
			actors.Add(actorState.StateId, actor);
        }

		public void RequestSceneActor(StateId request)
		{
			// The first request for a state id wins; later ones are logged and dropped.
			if (currentSceneRequests.Any((r) => r.StateIdValue == request.StateIdValue)) {
				Debug.LogError("Duplicate GUID in Scene! for a " + request.ActorName, request.gameObject);
				return;
			}
			currentSceneRequests.Add(request);
		}

        public Actor CreateDuplicate(string id)
        {
            // The copy gets empty scene, behaviour and spawn point.
            return CreateDuplicate(id, string.Empty, string.Empty, string.Empty);
        }

        public Actor CreateDuplicate(string id, string behaviour, string spawnpoint, string scene)
        {
            if (!actors.ContainsKey(id))
                return null;

            // The copy is registered under its own Id before its scene, behaviour and spawn point
            // are overwritten.
            var copy = new Actor(actors[id]);
            actors.Add(copy.Id, copy);
			copy.State.CurrentScene = scene;
			copy.State.CurrentBehaviour = behaviour;
			copy.State.SpawnPoint = spawnpoint;

            return copy;
        }

		public Actor CreateTemporaryDuplicate(string id, string behaviour, string spawnpoint, string scene)
		{
			if (!actors.ContainsKey(id))
				return null;

			// Unlike CreateDuplicate, the copy is not added to the dictionary and is marked not to
			// be saved, so it exists only for the caller.
			var copy = new Actor(actors[id]) { State = { ShouldBeSaved = false, CurrentScene = scene, CurrentBehaviour = behaviour, SpawnPoint = spawnpoint } };
			return copy;
		}

        public Actor CreateNewActor(Actor other)
        {
            return CreateNewActor(other, string.Empty);
        }

        public Actor CreateNewActor(Actor other, string id)
        {
            // Starts from the initial story state for the object id; a non-empty id is written
            // into it so the new actor takes that state id.
            var state = GameController.Story.GetInitialStoryState(other.State.ObjectId);
            if (!string.IsNullOrEmpty(id))
            {
                state.Add("id", id);
            }

            var copy = new Actor(new ActorState(state, other.State));
            // On a duplicate id the new actor is logged but still returned, although it is not
            // registered.
            if (actors.ContainsKey(copy.Id))
            {
                Debug.LogError(string.Format("Actor with id {0} with name {1} is already known", copy.Id, copy.Name));
            }
            else
            {
                actors.Add(copy.Id, copy);
            }

			return copy;
        }

		public Actor CreateFromSceneRequest(StateId request)
		{
            var row = FindActorByName(request.ActorName);
			if (row == null)
            {
				Debug.LogWarningFormat("SceneActor '{0}' is not present in the DB", request.ActorName);
				return null;
			}

            // FindActorByName matched State.Name; this also requires Actor.Name to equal the
            // requested name.
            if (row.Name != request.ActorName)
            {
                Debug.LogWarning("Cannot create sceneActor, the ActorInfo's name don't match with it's DB name");
                return null;
            }

			return CreateNewActor(row, request.StateIdValue);
		}

        public void StartActors(string scene)
        {
			// Requested actors are initialised with their request first; the others get a plain
			// Init below.
			CheckSceneActorRequests();

			// Lazily evaluated during the foreach, so it must run before the Clear below; clearing
			// first would make every actor a leftover. Requests removed as failures in
			// CheckSceneActorRequests no longer exclude their actors here.
			var leftovers = actors
				.Where(kvp => currentSceneRequests.All((req) => req.StateIdValue != kvp.Key))
				.Select(kvp => kvp.Value);

			foreach (var actor in leftovers)
			{
				actor.Init(scene);
			}
            
            currentSceneRequests.Clear();
        }

		public void CheckSceneActorRequests()
		{
			var currentScene = GameController.Instance.CurrentScene;
			// Walks backwards because failing requests are removed from the list inside the loop.
			for (int i = currentSceneRequests.Count - 1; i >= 0; i--) {
				var req = currentSceneRequests[i];
				Actor actor;
				// An unknown state id means this scene object has no saved actor yet, so one is
				// created from the database row with that name.
				if (!actors.ContainsKey(req.StateIdValue))
				{
                    var row = FindActorByName(req.ActorName);
					if (row == null)
					{
						Debug.LogError("StateIdComponent requested actor '" + req.ActorName + "' is not present in the DB", req.gameObject);
                        currentSceneRequests.Remove(req);
                        continue;
					}

                    actor = CreateNewActor(row, req.StateIdValue);
                    if (actor == null)
                    {
                        Debug.LogErrorFormat("Cannot init sceneActor {0}, the ActorInfo's name don't match with any actor in the DB", req.StateIdValue);
                        currentSceneRequests.Remove(req);
                        continue;
                    }

					// Scene, spawn point and behaviour from the request only fill gaps; values
					// already in the actor's state are kept. The behaviour is filled only if the
					// request actually names one.
					actor.State.Prefab = req.Prefab;
					if (string.IsNullOrEmpty(actor.State.CurrentScene))
					{
						actor.State.CurrentScene = req.Scene;
					}
					if (string.IsNullOrEmpty(actor.State.SpawnPoint))
					{
						actor.State.SpawnPoint = req.SpawnPoint;
					}
					if (string.IsNullOrEmpty(actor.State.CurrentBehaviour) && !string.IsNullOrEmpty(req.Behaviour))
					{
						actor.State.CurrentBehaviour = req.Behaviour;
					}

                    // Inspector-set properties are applied only when the actor is newly created,
                    // not when it already exists.
                    ApplyStateProperties(actor, req.StateData);

				}
				else
				{
					actor = actors[req.StateIdValue];
				}

                // Guards against a state id reused by a different kind of actor: for example, id X
                // saved as one actor name but requested by a StateId naming another.
                if (actor.Name != req.ActorName)
                {
                    Debug.LogErrorFormat("Cannot init sceneActor, the ActorInfo's name {0} don't match with it's DB name {1}\nIs another state-id allready using this id?", req.name, actor.Name);
                    currentSceneRequests.Remove(req);
                    continue;
                }

				actor.Init(currentScene, req);
			}
		}

        public void SuspendActors()
        {
            foreach (var actor in actors.Values)
            {
                actor.Suspend();
            }
        }

        public void ResumeActors()
        {
            foreach (var actor in actors.Values)
            {
                actor.Resume();
            }
        }

		#region Object of Interest
		public void RegisterObjectOfIntrest(Transform t)
		{
			// Each transform is kept at most once; repeats only log a warning.
			if (!interestingObjects.Contains(t))
			{
				interestingObjects.Add(t);
			}
			else
			{
				Debug.LogWarning(string.Format("Interesting object {0} allready registered, you're not THAT special!", t.name));
			}
		}

		public void UnregisterObjectOfIntrest(Transform e)
		{
			if (interestingObjects.Contains(e))
			{
				interestingObjects.Remove(e);
			}
			else
			{
				Debug.LogWarning(string.Format("Trying to unregister Interesting object {0} which is not known", e.gameObject.name));
			}
		}
		#endregion

		/// <summary>
		/// smallestDistance is an exclusive search radius: with 5, objects at 3 and 7 give the one
		/// at 3, and one at exactly 5 gives null. On equal distances the earlier registered object
		/// wins.
		/// </summary>
		public Transform GetClosestInterestingObject(float smallestDistance = float.MaxValue)
		{
            // Returns null when there is no player or nothing is registered.
            if (!GameController.Instance.HasPlayer || interestingObjects.Count == 0)
            {
                return null;
            }

			var pos = GameController.Instance.Player.transform.position;
			int theChosenOne = -1;
			for (int i = 0; i < interestingObjects.Count; i++)
			{
				var Distance = Vector3.Distance(interestingObjects[i].position, pos);
				if (Distance >= smallestDistance)
				{
					continue;
				}
				smallestDistance = Distance;
				theChosenOne = i;
			}
			return theChosenOne == -1 ? null : interestingObjects[theChosenOne];
		}

		internal void SyncWithState()
		{
			// All conversion steps for all actors go into one request, executed once at the end.
			var req = new StateSaveRequest();
			foreach (var a in actors.Values) {
				a.State.ConvertFrom2To3(req);
				a.State.ConvertFrom4To5(req);
				a.State.ConvertFrom5To6(req);
			}
			req.Execute();
		}

        public static void ApplyStateProperties(Actor a, StateId.StateProperty[] properties)
        {
            // Each property is applied according to its declared type; any other type is ignored.
            foreach (var prop in properties)
            {
                if (prop.type == StateId.StateProperty.PropertyType.BoolProperty)
                {
                    a.State.SetBool(prop.key, prop.boolValue);
                }
                if (prop.type == StateId.StateProperty.PropertyType.NumberProperty)
                {
                    a.State.SetNumber(prop.key, prop.numberValue);
                }
                if (prop.type == StateId.StateProperty.PropertyType.StringProperty)
                {
                    a.State.SetString(prop.key, prop.stringValue);
                }
            }
        }
    }
}
