/*
 * Wraps one ActorState and manages the scene GameObject built from it. The actor loads its prefab
 * from an asset bundle and puts it in the backpack, in the pinned-items shop, or at a spawn point,
 * then attaches the StoryBehaviour that the state names. Init and ForceLoaderCheck both run
 * coroutines on SceneCoroutineRunner and both first call InitializeLoader, which steps through the
 * state's loader chain; CreateActorInstance and CreateInstance then build or reuse the instance.
 * The members share _actorInstance, _activeLoader, the _initialized flag, a suspend counter and a
 * per-frame loading guard. The file also covers localized texts, backpack adding with acquisition
 * broadcasts, and static teleport animations.
 */
using System.Linq;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Loca;
using System.Collections;
using UnityEngine;
using System;

namespace Lornevel.Story
{
	/// <summary>
	/// Holds the same ActorState reference for its whole life, because the field is readonly. It
	/// holds at most one live scene instance, in _actorInstance.
	/// </summary>
	public class Actor
	{
		/// <summary>
		/// Stores the given state by reference, so changes made through State are seen by anyone
		/// else holding that object.
		/// </summary>
		public Actor(ActorState state)
		{
			_state = state;
		}

		/// <summary>
		/// Only _state is set, so the new actor starts with no scene instance, no loader, a suspend
		/// count of zero and not initialized.
		/// </summary>
		public Actor(Actor other) : this(new ActorState(other._state))
		{

		}

		/// <summary>
		/// Builds a new ActorState from the other actor's state plus stateId; as with the copy
		/// constructor, nothing else carries over.
		/// </summary>
		public Actor(Actor other, string stateId) : this(new ActorState(other.State, stateId))
		{

		}

		#region BackstageActors

		/// <summary>
		/// One parent object shared by every actor; DoCreateBackstageInstance parks deactivated
		/// instances under it.
		/// </summary>
		private static GameObject _backstageActors = null;

		private static GameObject BackstageActors
		{
			get
			{
				// Unity's overloaded null check also treats a destroyed object as null, so after
				// the object is destroyed the getter creates a fresh "_InvisibleActors".
				if (_backstageActors == null)
				{
					_backstageActors = new GameObject("_InvisibleActors");
				}
				return _backstageActors;
			}
		}
		#endregion

		/// <summary>
		/// Get or sets whether the instance is highlighted
		/// </summary>
		public bool Highlighted
		{
			get { return _isHighlighted; }
			// The flag is stored even without an instance. With an instance, ActorHighlight is
			// added on first use and only its enabled flag is toggled afterwards.
			set
			{
				_isHighlighted = value;
				if (HasActorInstance)
				{
					ActorHighlight hl = ActorInstance.GetComponent<ActorHighlight>();
					if (hl == null)
					{
						hl = ActorInstance.AddComponent<ActorHighlight>();
					}
					hl.enabled = value;
				}
			}
		}

		/// <summary>
		/// Has a reference to an ActorInstance in the scene
		/// </summary>
		public bool HasActorInstance
		{
			get { return _actorInstance != null; }
		}


		/// <summary>
		/// Returns true if the ActorInstace is a child of BackstageActors
		/// </summary>
		public bool CheckIsBackstage()
		{
			// Calling this touches BackstageActors, so it creates the shared parent if it does not
			// exist yet.
			if (ActorInstance == null) { return false; }

			int total = BackstageActors.transform.childCount;
			// Only direct children are compared, so an instance nested deeper under the parent
			// returns false.
			for (int n = 0; n < total; n++)
			{
				if (BackstageActors.transform.GetChild(n) == ActorInstance.transform)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the reference to the ActorInstance in the scene
		/// </summary>
		public GameObject ActorInstance
		{
			get { return _actorInstance; }
		}

		/// <summary>
		/// Gets the ActorInfo component on the instance in the scene
		/// </summary>
		public ActorInfo Info
		{
			get
			{
				return HasActorInstance ? ActorInstance.GetComponent<ActorInfo>() : null;
			}
		}

		/// <summary>
		/// Gets the reference to the ActorState
		/// </summary>
		public ActorState State
		{
			get { return _state; }
		}

		/// <summary>
		/// Gets the current state identifier
		/// </summary>
		public string Id
		{
			get { return _state.StateId; }
		}

		/// <summary>
		/// Gets the actor name (without state identifier)
		/// </summary>
		public string Name
		{
			get
			{
				return _state.Name;
			}
		}

		public string NPCName
		{
			get
			{
				// Falls back to the raw Name when the localization table has no entry keyed by
				// that name.
				return TextLocalization.Contains(Name) ? TextLocalization.Get(Name) : Name;
			}
		}
		/// <summary>
		/// Gets the object (normalized) id
		/// </summary>
		public ActorId ActorId
		{
			get { return (ActorId)_state.ObjectId; }
		}

		/// <summary>
		/// Gets a reference to the StoryBehaviour component on the ActorInstance
		/// </summary>
		public StoryBehaviour CurrentBehaviour
		{
			get
			{
				// Returns null whenever the state names no behaviour, even if a StoryBehaviour
				// component exists. Otherwise it returns the first StoryBehaviour on the instance.
				if (!HasActorInstance || string.IsNullOrEmpty(_state.CurrentBehaviour)) { return null; }
				return ActorInstance.GetComponent<StoryBehaviour>();
			}
		}

		/// <summary>
		/// Returns the string defining the current dialog
		/// </summary>
		public string CurrentDialog
		{
			get { return _state.CurrentDialog; }
		}

		public bool IsSuspended
		{
			// Suspend and Resume nest, so the actor stays suspended until every Suspend has been
			// matched.
			get { return _isSuspendedCounter > 0; }
		}

		/// <summary>
		/// Returns true if the actor has been initialized
		/// </summary>
		public bool IsInitialized
		{
			get { return _initialized; }
			private set { _initialized = value; }
		}

		/// <summary>
		/// Get a reference to the instance image; depends on AdditionalActorPortraits or ActorInfo
		/// </summary>
		public Texture2D UIImage
		{
			get
			{
				if (!HasActorInstance)
				{
					return null;
				}

				// Priority order: a portrait whose portraitName equals the state's portrait
				// property, then the ActorInfo icon. For example, property "B" with portraits A
				// and B returns B's texture; an empty property or no match falls through to the
				// icon.
				var additionalPortraits = ActorInstance.GetComponent<AdditionalActorPortraits>();
				if (additionalPortraits != null)
				{
					string name = _state.GetString(AdditionalActorPortraits.PortraitProperty);
					if (!string.IsNullOrEmpty(name))
					{
						for (int n = 0; n < additionalPortraits.portraits.Length; n++)
						{
							if (additionalPortraits.portraits[n].portraitName == name)
							{
								return additionalPortraits.portraits[n].portraitTexture;
							}
						}
					}
				}
				ActorInfo info = ActorInstance.GetComponent<ActorInfo>();
				if (info != null)
				{
					return info.GetIconTexture();
				}
				return null;
			}
		}

		/// <summary>
		/// Unlike UIImage, this ignores any portrait override and always uses the ActorInfo icon
		/// when there is one.
		/// </summary>
		public Texture2D UIDefaultImage
		{
			get
			{
				if (HasActorInstance)
				{
					var actorInfo = ActorInstance.GetComponent<ActorInfo>();
					if (actorInfo != null)
					{
						return actorInfo.GetIconTexture();
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the label for the tooltip
		/// </summary>
		public string Title
		{
			get
			{
				return Localize("tooltip");
			}
		}

		/// <summary>
		/// Gets the text for description
		/// </summary>
		public string Description
		{
			get
			{
				return Localize("descr");
			}
		}

		/// <summary>
		/// Uses AltLocaKey when the state has one, otherwise Name. A result equal to its own key
		/// counts as missing and triggers a retry with Id. Example: prefix "tooltip", Name "lamp",
		/// Id "lamp_2" tries "tooltip_lamp", then "tooltip_lamp_2", whose result is returned even
		/// if it is also just the key.
		/// </summary>
		private string Localize(string prefix)
		{
			string key = _state.HasAltLocaKey ? _state.AltLocaKey : Name;
			string locaCode = string.Format("{0}_{1}", prefix, key);
			string text = TextLocalization.Get(locaCode);
			if (text == locaCode)
			{
				text = TextLocalization.Get(string.Format("{0}_{1}", prefix, Id));
			}
			return text;
		}

		public bool HasDescription
		{
			get { return HasLocalized("descr"); }
		}

		/// <summary>
		/// Checks the same two keys as Localize, in the same order, but with Contains instead of
		/// comparing the returned text.
		/// </summary>
		private bool HasLocalized(string prefix)
		{
			string key = _state.HasAltLocaKey ? _state.AltLocaKey : Name;
			string locaCode = string.Format("{0}_{1}", prefix, key);
			bool has = TextLocalization.Contains(locaCode);
			if (!has)
			{
				has = TextLocalization.Contains(string.Format("{0}_{1}", prefix, Id));
			}
			return has;
		}

		/// <summary>
		/// Only clears the flag; the instance, the loader and the state are left untouched.
		/// </summary>
		public void Reinitialize()
		{
			_initialized = false;
		}

		#region Cloth

		/// <summary>
		/// "clothid" wins for both sexes. The gendered keys are used only when it is absent. For
		/// example, with only "maleclothid" set, male gets that value and female gets an empty
		/// string.
		/// </summary>
		public string GetClothId(bool male)
		{
			if (_state.HasValue("clothid"))
			{
				return _state.GetString("clothid");
			}

			if (male && _state.HasValue("maleclothid"))
			{
				return _state.GetString("maleclothid");
			}
			if (!male && _state.HasValue("femaleclothid"))
			{
				return _state.GetString("femaleclothid");
			}

			return string.Empty;
		}

		#endregion

		#region Checklist

		/// <summary>
		/// The checklist methods forward to static ActorState helpers, passing this actor.
		/// </summary>
		public void EnsureItemOnChecklist(string item, StateSaveRequest ssr)
		{
			ActorState.EnsureItemOnChecklist(this, item, ssr);
		}

		public void EnsureItemOnChecklist(ActorId item, StateSaveRequest ssr)
		{
			ActorState.EnsureItemOnChecklist(this, item, ssr);
		}

		public bool CompletedOnCheckList(ActorId item)
		{
			return ActorState.CompletedOnCheckList(this, item);
		}

		#endregion


		#region Combining

		/// <summary>
		/// Needs a live instance. Combiners are asked in GetComponents order and the first whose
		/// CanCombineWith accepts other is returned; null if none does.
		/// </summary>
		public ActorCombiner GetFirstValidCombiner(Actor other)
		{
			ActorCombiner[] combiners = ActorInstance.GetComponents<ActorCombiner>();
			foreach (ActorCombiner combiner in combiners)
			{
				if (combiner.CanCombineWith(other)) { return combiner; }
			}
			return null;
		}
		#endregion

		#region Initialize

		/// <summary>
		/// Initializes the actor with the scene we're currently in, using a generic spawn
		/// </summary>
        public void Init(string scene)
        {
            // A null spawn point lets CreateActorInstance fall back to the ActorSpawnPoint on the
            // object named by the state's SpawnPoint.
            Init(scene, null);
        }

		/// <summary>
		/// Initializes the actor using a scene, and a spawnpoint (either in a scene or a world map).
		/// Takes care of loading the prefab, creating a new instance, placing it accordingly, etc
		/// </summary>
		public void Init(string scene, ActorSpawnPoint stateId)
		{
			// IsInitialized stays false until the CreateActorInstance coroutine finishes, which is
			// at least one asset bundle download later, so callers needing the instance must wait
			// for it.
			_initialized = false;
			if (_actorInstance != null)
			{
				// The old instance is dropped before the loader chain runs, so the coroutine
				// always builds a fresh one.
				UnityEngine.Object.Destroy(_actorInstance);
				_actorInstance = null;
			}

			InitializeLoader();
			SceneCoroutineRunner.Instance.StartCoroutine(CreateActorInstance(scene, stateId));
		}


		/// <summary>
		/// Destroys the loader and the instance but leaves _initialized and the state as they are.
		/// </summary>
		public void Unload()
		{
			if (_activeLoader != null)
			{
				UnityEngine.Object.Destroy(_activeLoader);
				_activeLoader = null;
			}
			if (_actorInstance != null)
			{
				UnityEngine.Object.Destroy(_actorInstance);
				_actorInstance = null;
			}
		}

		/// <summary>
		/// Get the active loader
		/// </summary>
		private void InitializeLoader()
		{
			// Walks the loader chain until a loader is not yet done. Example: A is done and B is
			// not, so the first pass creates A and advances the state to B; the second pass
			// creates B, calls SetActiveStoryState and stops with _activeLoader holding B. The
			// loop also ends when the state has no loader.
			while (_state.HasLoader)
			{
				if (_activeLoader != null)
				{
					UnityEngine.Object.Destroy(_activeLoader);
				}

				_activeLoader = ScriptableObject.CreateInstance(_state.Loader) as StoryBehaviourLoader;
				// If creation fails, the previous loader has already been destroyed, so
				// _activeLoader is left null.
				if (_activeLoader == null)
				{
					UnityEngine.Debug.LogErrorFormat("Failed to create the loader '{0}'!", _state.Loader);
					break;
				}
				_activeLoader.SetActor(this);
				if (_activeLoader.IsReadyForNextBehaviour)
				{
					// behaviour up next; so this behaviour has been done
					string loaderBeforeSetNext = _state.Loader;
					_activeLoader.SetNextStoryState();
					// If SetNextStoryState leaves the same loader name, the loop would recreate
					// that loader forever, so it stops here instead.
					if (_state.Loader == loaderBeforeSetNext)
					{
						UnityEngine.Debug.LogError(string.Format("SetNextState assigned the same loader as before ({0}), this should not happen!", _state.Loader));
						break;
					}
				}
				else
				{
					// apparently not done; is current															
					_activeLoader.SetActiveStoryState();
					break;
				}
			}
		}
		#endregion

		#region Instance


		/// <summary>
		/// Enum values other than the two handled cases do nothing.
		/// </summary>
		public void ForceEvaluate(ActorEvaluationMethod method)
		{
			switch (method)
			{
				case ActorEvaluationMethod.ForceInitialize:
					ForceInitialize();
					break;
				case ActorEvaluationMethod.ForceLoader:
					ForceLoaderCheck();
					break;
			}
		}

		/// <summary>
		/// Call this method to check for new effects as a result of changes in the state
		/// </summary>
		public void ForceInitialize()
		{
			// Full rebuild in the current scene: destroys any instance, reruns the loader chain
			// and creates a new instance.
			Init(GameController.Instance.CurrentScene);
		}

		/// <summary>
		/// Call this method to check for new effects as a result of changes in the state
		/// </summary>
		public void ForceLoaderCheck()
		{
			// Unlike ForceInitialize, this keeps an existing instance and only swaps its
			// behaviour.
			SceneCoroutineRunner.Instance.StartCoroutine(DoForceLoaderCheck());
		}

		public IEnumerator DoForceLoaderCheck()
		{
			// A second call in the same frame while one is pending returns at once, so several
			// state changes in one frame collapse into one check. A call from a later frame runs
			// anyway after a warning.
			if (_isLoading > 0)
			{
				if (_loadFrame != Time.frameCount)
				{
					UnityEngine.Debug.LogWarning("Force loader check on {0} at different frame counts!");
				}
				else
				{
					yield break;
				}
			}
			_isLoading++;
			_loadFrame = Time.frameCount;

			// Waiting one frame lets this single pass see every state change made during the
			// current frame.
			yield return null;
			// The old behaviour name is captured before InitializeLoader can change it, so its
			// component can still be found by type name and removed.
			string oldBehaviourName = _state.CurrentBehaviour;
			InitializeLoader();

			// If the actor is highlighted but doesn't have a use case, disable highlighting
			Highlighted = false;

			if (!string.IsNullOrEmpty(oldBehaviourName) && HasActorInstance)
			{
				Component oldStoryBehaviour = ActorInstance.GetComponent(oldBehaviourName);
				if (oldStoryBehaviour != null) { UnityEngine.Object.Destroy(oldStoryBehaviour); }
			}

			// Without an instance, CreateActorInstance does the whole job, including attaching the
			// behaviour. It is awaited so that _isLoading stays raised until it ends.
			if (!HasActorInstance)
			{
				yield return SceneCoroutineRunner.Instance.StartCoroutine(CreateActorInstance(GameController.Instance.CurrentScene, null));
			}
			else
			{
				// With an instance, the behaviour named by the new state is created through
				// StoryBehaviourMapping and bound to this actor.
				if (!string.IsNullOrEmpty(_state.CurrentBehaviour))
				{
					StoryBehaviour behaviour = StoryBehaviourMapping.AddStoryBehaviour(ActorInstance, _state.CurrentBehaviour);
					if (behaviour != null)
					{
						behaviour.Init(this);
					}
					else
					{
						UnityEngine.Debug.LogErrorFormat("{0} has the behaviour {1} in its state, but that behaviour does not exist!", Name, _state.CurrentBehaviour);
					}
				}

				// Oneliners are always refreshed but are only switched on when no behaviour is
				// active; otherwise their enabled flag is left as it was.
				ActorOneliners oneliners = ActorInstance.GetComponent<ActorOneliners>();
				if (oneliners != null)
				{
					oneliners.Refresh();
					if (string.IsNullOrEmpty(_state.CurrentBehaviour))
					{
						oneliners.enabled = true;
					}
				}
			}
			// Pairs with the increment above; the same-frame early exit happens before that
			// increment, so it never touches the counter.
			_isLoading--;
		}

		/// <summary>
		/// Coroutine that creates an instance of the actor, and moves it to the given state
		/// </summary>
		private IEnumerator CreateActorInstance(string scene, ActorSpawnPoint stateid)
		{
			// Placement priority: backpack, then the pinned-items shop, then a scene spawn point.
			// The scene case needs the state's scene to match, a prefab name and a spawn point
			// name. If no case applies, no instance is made, but _initialized still becomes true
			// below.
			if (GameController.Story.BackPack.ContainsActor(Id))
			{
				yield return SceneCoroutineRunner.Instance.StartCoroutine(CreateInstance());
				if (HasActorInstance)
				{
					GameController.Story.BackPack.SpawnInBackPack(ActorInstance);
				}
			}
			else if (GameController.Story.ShopMan.GetShop((int)ShopID.PinnedItems).ContainsActor(Id))
			{
				yield return SceneCoroutineRunner.Instance.StartCoroutine(CreateInstance());
				if (HasActorInstance)
				{
					GameController.Story.ShopMan.GetShop((int)ShopID.PinnedItems).SpawnInShop(ActorInstance);
				}
			}
			else if (_state.CurrentScene == scene && !string.IsNullOrEmpty(_state.Prefab) && !string.IsNullOrEmpty(_state.SpawnPoint))
			{
				string spawnPointName = _state.SpawnPoint;
				// Spawn points are matched by GameObject name among active ActorSpawnPoint
				// components, and the first match wins.
				ActorSpawnPoint[] possibleSpawnPoints = UnityEngine.Object.FindObjectsOfType<ActorSpawnPoint>();

				GameObject spawnPoint = null; 
				foreach (ActorSpawnPoint possibleSpawnPoint in possibleSpawnPoints)
				{
					if (possibleSpawnPoint.name == spawnPointName)
					{
						spawnPoint = possibleSpawnPoint.gameObject;
						break;
					}
				}
				if (spawnPoint == null)
				{
					// Find it without the ActorSpawnPoint component, so we can log an error instead of silently not working
					spawnPoint = GameObject.Find(spawnPointName);
					if (spawnPoint != null)
					{
						if (Application.isEditor)
						{
							UnityEngine.Debug.LogWarningFormat("Spawpoint {0} for {1} in {2} does not have an actor spawnpoint component", _state.SpawnPoint, _state.Name, _state.CurrentScene);
						}
					}
					else
					{
						UnityEngine.Debug.LogErrorFormat("Failed to find spawpoint {0} for {1} in {2}", _state.SpawnPoint, _state.Name, _state.CurrentScene);
					}
				}

				if (spawnPoint != null)
				{
					// A spawn point passed by the caller takes precedence for Place and behaviour
					// lookup, but the named scene object still supplies position and rotation.
					if (stateid == null)
					{
						stateid = spawnPoint.GetComponent<ActorSpawnPoint>();
					}
					yield return SceneCoroutineRunner.Instance.StartCoroutine(CreateInstance());
					if (spawnPoint == null)
					{
						UnityEngine.Debug.LogErrorFormat("Spawnpoint {0} got removed while creating the actor instance of {1}", _state.SpawnPoint, Name);
					}
					else if (HasActorInstance)
					{
						// Position and rotation are set before stateid.Place runs further down, so
						// Place gets the last word.
						ActorInstance.transform.position = spawnPoint.transform.position;
						ActorInstance.transform.rotation = spawnPoint.transform.rotation;
					}
				}
			}

			if (HasActorInstance)
			{
				if (stateid != null)
				{
					stateid.Place(ActorInstance);
				}

				if (!string.IsNullOrEmpty(_state.CurrentBehaviour))
				{
					// GetComponent with a string looks up the component by type name on the spawn
					// point.
					StoryBehaviour behaviour = stateid != null ? stateid.GetComponent(_state.CurrentBehaviour) as StoryBehaviour : null;
					if (behaviour == null)
					{
						behaviour = StoryBehaviourMapping.AddStoryBehaviour(ActorInstance, _state.CurrentBehaviour);
					}
					else
					{
						// AddComponent creates a new component of the same type with default
						// values; the spawn point's configured fields are not carried over.
						behaviour = ActorInstance.AddComponent(behaviour.GetType()) as StoryBehaviour;
					}
					if (behaviour != null)
					{
						behaviour.Init(this);
					}
					else if (!string.IsNullOrEmpty(_state.CurrentBehaviour))
					{
						UnityEngine.Debug.LogErrorFormat("{0} has the behaviour {1} in its state, but that behaviour does not exist!", Name, _state.CurrentBehaviour);
					}
				}
			}
			// Set even when no instance was created or loading failed, so IsInitialized means the
			// attempt has finished, not that it succeeded.
			_initialized = true;
		}

		private IEnumerator CreateInstance()
		{
			var prefab = default(UnityEngine.Object);

			// Example: Prefab "chair" downloads base URL + "chair.assetbundle" and loads the asset
			// "chair.prefab" from it.
			var url = PathInfo.AssetbundleBaseURL + _state.Prefab + ".assetbundle";
			if (prefab == null)
			{
				yield return MonoSingleton<AssetBundleManager>.Instance.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(url));
				var bundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(url);
				if (bundle != null)
				{
					prefab = bundle.LoadAsset<GameObject>(string.Format("{0}.prefab", _state.Prefab));
				}
			}

			// On a load failure _actorInstance is not assigned here, so callers' HasActorInstance
			// checks see whatever it held before, which is null after Init or Unload.
			if (prefab == null)
			{
				UnityEngine.Debug.LogError(string.Concat("Failed to load ", _state.Prefab));
				yield break;
			}

			_actorInstance = UnityEngine.Object.Instantiate(prefab) as GameObject;
			if (_actorInstance == null)
			{
				UnityEngine.Debug.LogError(string.Concat("Failed to instantiate ", _state.Prefab));
				yield break;
			}

			// Info does a GetComponent on each access; this copies the state id into
			// ActorInfo.ActorId.
			if (Info != null)
			{
				Info.ActorId = Id;
			}

			// Rolling world scenes swap every material using a shader from the "Lornevel/" family
			// to its "LornevelDS/" counterpart, except shaders containing "Unlit-Main". Reading
			// materials makes per-renderer material instances.
			if (MonoSingleton<GameController>.Instance.CurrentSceneIsRollingWorld)
			{
				var renderers = ActorInstance.GetComponentsInChildren<Renderer>();
				foreach (var mat in renderers.SelectMany(r => r.materials))
				{
					var shaderName = mat.shader.name;
					if (!shaderName.Contains("Unlit-Main") && shaderName.Contains("Lornevel/"))
					{
						var newShader = shaderName.Replace("Lornevel/", "LornevelDS/");
						mat.shader = Shader.Find(newShader);
					}
				}
			}


			// Guarantees exactly one ActorAudio on a fresh instance without adding a duplicate.
			var actorAudio = ActorInstance.GetComponent<ActorAudio>();
			if (actorAudio == null)
			{
				ActorInstance.AddComponent<ActorAudio>();
			}
		}

		/// <summary>
		/// Equippable items unlock the male and female cloth ids; with a shared "clothid" both ids
		/// are equal, so only one unlock is sent. Clearing the scene and spawn point keeps
		/// CreateActorInstance from placing the actor in a scene again.
		/// </summary>
		public void AddToBackPack(StateSaveRequest ssr, AddToBackpackAcquireOption acquireOption = AddToBackpackAcquireOption.WhenNew)
		{
			if (!State.CanInBackPack)
			{
				UnityEngine.Debug.LogWarning("Will not add " + Name + " to backpack; CanInBackpack = false");
				return;
			}

			if (State.CanBeEquipped)
			{
				string clothId = GetClothId(true);
				if (!string.IsNullOrEmpty(clothId))
				{
					Actions.UnlockClothing(clothId, delegate (ProfileRequestData data)
					{
					});
				}

				var femaleClothId = GetClothId(false);
				if (!string.IsNullOrEmpty(femaleClothId) && femaleClothId != clothId)
				{
					Actions.UnlockClothing(femaleClothId, delegate (ProfileRequestData data) { });
				}
			}
			State.CurrentScene = string.Empty;
			State.SpawnPoint = string.Empty;
			BackPack pack = GameController.Story.BackPack;

			// Checked before pack.Add, because after adding, the pack would always contain this
			// ObjectId.
			bool firstTimeAdded = !pack.ContainsActorByObjectId(this.ActorId);

			pack.Add(this, ssr);

			// Never sends no ItemAcquired. Always sends it at once. WhenNew sends it at once for a
			// new object id; otherwise it defers to BroadcastIfGrandAcquire. ItemCollected below
			// is broadcast in every case.
			if (acquireOption != AddToBackpackAcquireOption.Never)
			{
				if (firstTimeAdded || acquireOption == AddToBackpackAcquireOption.Always)
				{
					Messenger.Broadcast(Messages.ItemAcquired, new ItemAquiredMessageArgs
					{
						actor = this
					});
				}
				else
				{
					SceneCoroutineRunner.Instance.StartCoroutine(BroadcastIfGrandAcquire());
				}
			}
			Messenger.Broadcast(Messages.ItemCollected, new ActorMessageArgs()
			{
				actor = this,
				ssr = ssr
			});

			// CollectedAction runs only when the save request invokes its callbacks, not during
			// this call.
			ssr.AddCallback(delegate (StateSaveRequest result)
			{
				Actions.CollectedAction();
			});
		}

		private IEnumerator BroadcastIfGrandAcquire()
		{
			// Polls every frame until an instance exists; Info is read only after that.
			while (!HasActorInstance) { yield return null; }

			// Hack: but it allows us to not broadcast ItemAquire on grand unlocks!
			if (Info.acquire != null &&
				Info.acquire.widgets.Length > 0 &&
				Info.acquire.widgets[0] == "AcquireWidgetGrand")
			{
				Messenger.Broadcast(Messages.ItemAcquired, new ItemAquiredMessageArgs
				{
					actor = this
				});
			}
		}

		/// <summary>
		/// Returns at once; the callback receives this actor after the coroutine ends.
		/// </summary>
		public void CreateBackstageInstance(Action<Actor> callback = null)
		{
			SceneCoroutineRunner.Instance.StartCoroutine(DoCreateBackstageInstance(callback));
		}

		private IEnumerator DoCreateBackstageInstance(Action<Actor> callback = null)
		{
			// An existing instance is left where it is and stays active; only a newly created one
			// is deactivated and parented backstage. The callback runs even when creation failed.
			if (!HasActorInstance)
			{
				yield return SceneCoroutineRunner.Instance.StartCoroutine(CreateInstance());

				if (HasActorInstance)
				{
					ActorInstance.SetActive(false);
					ActorInstance.transform.parent = BackstageActors.transform;
				}
			}

			if (callback != null)
			{
				callback(this);
			}
		}
		#endregion

		/// <summary>
		/// Every Suspend pushes the suspended state to the components, even when already suspended.
		/// </summary>
		public void Suspend()
		{
			_isSuspendedCounter++;
			UpdateSuspendedComponents();
		}

		/// <summary>
		/// Example: two Suspends then one Resume leaves the count at 1 and changes nothing; the
		/// second Resume reaches 0 and re-enables the components. An extra Resume keeps the count
		/// at 0 and refreshes again.
		/// </summary>
		public void Resume()
		{
			_isSuspendedCounter--;
			if (_isSuspendedCounter < 0) { _isSuspendedCounter = 0; }

			if (_isSuspendedCounter != 0) { return; }

			UpdateSuspendedComponents();
		}

		/// <summary>
		/// Pushes IsSuspended to the current behaviour, the NPCController and the Animator, and
		/// removes speech balloons only when suspending.
		/// </summary>
		private void UpdateSuspendedComponents()
		{
			if (CurrentBehaviour != null)
			{
				CurrentBehaviour.SetSuspended(IsSuspended);
			}
			if (HasActorInstance)
			{
				if (IsSuspended)
				{
					// Make sure balloons/barks don't try and follow when suspended
					UGUIBalloonController.RemoveBalloons(ActorInstance);
				}
				NPCController npc = ActorInstance.GetComponent<NPCController>();
				if (npc != null)
				{
					npc.Suspended = IsSuspended;
				}
				Animator anim = ActorInstance.GetComponent<Animator>();
				if (anim != null)
				{
					anim.enabled = !IsSuspended;
				}
			}
		}

        #region Teleport logic
		/// <summary>
		/// Angular acceleration for TeleportSpin, in degrees per second added each second.
		/// </summary>
		private static readonly float teleportRotationIncrease = 120f;

		/// <summary>
		/// Animate Gameobject being teleported on scene.
		/// </summary>
		/// <param name="instance">Gameobject being teleport.</param>
		/// <param name="monoBehaviour">Used to run coroutines.</param>
		/// <param name="animator">Used to play animation on gameobject; null plays none.</param>
		public static IEnumerator TeleportOut(GameObject instance, MonoBehaviour monoBehaviour, Animator animator = null)
		{
			float timeTillButtonpress = 0.7f;
			float scaleUpTime = 2f;
			float scaleDownTime = 0.5f;
            var assetBundleManager = MonoSingleton<AssetBundleManager>.Instance;
            // load and instantiate particles
            yield return monoBehaviour.StartCoroutine(assetBundleManager.DownloadAssetBundle(PlayerGenerator.AnimationBundlePath));
			var animationsBundle = assetBundleManager.GetAssetBundle(PlayerGenerator.AnimationBundlePath);
			var prefab = animationsBundle.LoadAsset<GameObject>("teleportparticles");

			var teleportParticles = UnityEngine.Object.Instantiate<GameObject>(prefab);
			teleportParticles.transform.position = instance.transform.position;
			var destroySelfScript = teleportParticles.AddComponent<MatchThree_DestroySelf>();
			var main = teleportParticles.GetComponent<ParticleSystem>().main;
			destroySelfScript.executionTime = main.duration * 4f;

			AudioClip clip = GameController.Story.SoundBundleMan.GetSound("Teleport");
			if (clip)
			{
				AudioSource teleportAudio = teleportParticles.AddComponent<AudioSource>();
				// The SoundEffect added to the instance is removed again once the clip has had
				// time to play.
				SoundEffect teleportEffect = instance.gameObject.AddComponent<SoundEffect>();
				teleportAudio.pitch = 1f;
				teleportAudio.spatialBlend = 1f; //full 3d
				teleportEffect.SetLocalVolume(1f, instance.GetComponent<AudioSource>());

				teleportAudio.PlayOneShot(clip);
				UnityEngine.Object.Destroy(teleportEffect, clip.length);
			}

			// Animate NPC
			if (animator != null)
			{
				animator.SetTrigger("Teleport");
			}
			yield return new WaitForSeconds(timeTillButtonpress);

			// Rotate NPC
			monoBehaviour.StartCoroutine(TeleportSpin(scaleUpTime + scaleDownTime, instance.transform));

			//scale up
			Vector3 targetScale = new Vector3(instance.transform.localScale.x * 0.8f, instance.transform.localScale.y * 1.2f, instance.transform.localScale.z * 0.8f);
			iTween.ScaleTo(instance.gameObject, iTween.Hash(iTweenX.scale, targetScale, iTweenX.time, scaleUpTime, iTweenX.easeType, iTween.EaseType.easeInCubic));
			yield return new WaitForSeconds(scaleUpTime);

			//scale down to zero
			targetScale = instance.transform.localScale * 0.2f;
			iTween.ScaleTo(instance.gameObject, iTween.Hash(iTweenX.scale, targetScale, iTweenX.time, scaleDownTime, iTweenX.easeType, iTween.EaseType.easeInExpo));
			yield return new WaitForSeconds(scaleDownTime);

			yield return null;
		}

		/// <summary>
		/// Animates a Gameobject being teleported in a scene.
		/// </summary>
		/// <param name="instance">Gameobject being teleported in.</param>
		public static IEnumerator TeleportIn(GameObject instance, MonoBehaviour monoBehaviour, float delay = 0)
		{
			float scaleUpTime = 2f;
			float scaleDownTime = 0.5f;

			//save local scale
			var localScale = instance.transform.localScale;

			//hide instance
			instance.transform.localScale = Vector3.zero;
			float teleportStartTime = Time.time;
			yield return monoBehaviour.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(PlayerGenerator.AnimationBundlePath));

			// Time spent downloading counts toward the delay. Example: a delay of 1.5 with a 0.4 s
			// download waits 1.1 s more; a 2 s download waits nothing.
			delay -= Time.time - teleportStartTime;  //even if the last two lines have taken a long time, it won't wait more than the required delay
			if (delay > 0)
			{
				yield return new WaitForSeconds(delay);
			}
            var assetBundleManager = MonoSingleton<AssetBundleManager>.Instance;
            var animationsBundle = assetBundleManager.GetAssetBundle(PlayerGenerator.AnimationBundlePath);
			var prefab = animationsBundle.LoadAsset<GameObject>("teleportparticles");
			var teleportParticles = UnityEngine.Object.Instantiate<GameObject>(prefab);
			teleportParticles.transform.position = instance.transform.position;
			var destroySelfScript = teleportParticles.AddComponent<MatchThree_DestroySelf>();
			var main = teleportParticles.GetComponent<ParticleSystem>().main;
			destroySelfScript.executionTime = main.duration * 4f;

			AudioClip clip = GameController.Story.SoundBundleMan.GetSound("Teleport");
			if (clip)
			{
				AudioSource teleportAudio = teleportParticles.AddComponent<AudioSource>();
				SoundEffect teleportEffect = instance.gameObject.AddComponent<SoundEffect>();
				teleportAudio.pitch = 1f;
				teleportAudio.spatialBlend = 1f; //full 3d
				teleportEffect.SetLocalVolume(1f, instance.GetComponent<AudioSource>());

				teleportAudio.PlayOneShot(clip);
				UnityEngine.Object.Destroy(teleportEffect, clip.length);
			}

			monoBehaviour.StartCoroutine(TeleportSpin(scaleUpTime + scaleDownTime, instance.transform));

			//scale up
			Vector3 targetScale = new Vector3(instance.transform.localScale.x * 0.8f, instance.transform.localScale.y * 1.2f, instance.transform.localScale.z * 0.8f);
			iTween.ScaleTo(instance.gameObject, iTween.Hash(iTweenX.scale, targetScale, iTweenX.time, scaleUpTime, iTweenX.easeType, iTween.EaseType.easeInCubic));
			yield return new WaitForSeconds(scaleUpTime);

			//scale down to original scale
			targetScale = localScale;
			iTween.ScaleTo(instance.gameObject, iTween.Hash(iTweenX.scale, targetScale, iTweenX.time, scaleDownTime, iTweenX.easeType, iTween.EaseType.easeInExpo));
			yield return new WaitForSeconds(scaleDownTime);
			yield return null;
		}

		/// <summary>
		/// A co-routine that makes an transform rotate and accelerate. 
		/// </summary>
		/// <param name="spinTime">Lenght of the animation.</param>
		/// <param name="transform">Transform to be affected</param>
		private static IEnumerator TeleportSpin(float spinTime, Transform transform)
		{
			Quaternion startAngle = transform.rotation;
			float teleportRotateAngle = 60f;
			float time = 0f;

			while (time <= spinTime)
			{
				time += Time.deltaTime;
				teleportRotateAngle += teleportRotationIncrease * Time.deltaTime;
				transform.Rotate(Vector3.up, teleportRotateAngle * Time.deltaTime);
				yield return null;
			}
			transform.rotation = startAngle;
		}
		#endregion

		public override string ToString()
		{
			// Summary line for logs, showing placement, behaviour and initialization at a glance.
			return string.Format("{0}, hasInstance: {1}, scene: {2}, spawn: {3} behaviour: {4} Initialized: {5}", Name, HasActorInstance, _state.CurrentScene, _state.SpawnPoint, _state.CurrentBehaviour, _initialized);
		}

		#region Fields
		/// <summary>
		/// The reference never changes, but loaders and AddToBackPack modify the state's contents.
		/// </summary>
		private readonly ActorState _state;

		private GameObject _actorInstance;
		/// <summary>
		/// Nesting depth of Suspend calls; Resume clamps it at zero.
		/// </summary>
		private int _isSuspendedCounter;
		private bool _initialized;
		/// <summary>
		/// Owned by this actor; destroyed when replaced in InitializeLoader or in Unload.
		/// </summary>
		private StoryBehaviourLoader _activeLoader;
		/// <summary>
		/// Count of pending DoForceLoaderCheck runs; together with _loadFrame it drops same-frame
		/// duplicates.
		/// </summary>
		private int _isLoading;
		private int _loadFrame;

		bool _isHighlighted;
		#endregion
	}
}
