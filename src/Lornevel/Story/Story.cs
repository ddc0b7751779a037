/*
 * Builds and holds the runtime story. Load parses the story assets, wires up the managers and
 * listeners, then asks the profile service for "child/states". OnStoryReceived turns the reply
 * into lists of states per object and hands each state to the manager chosen by its game object's
 * type. An object takes its states from the profile first, then from actor instance declarations
 * whose ids the profile lacks, then from the initial setup, and finally gets an empty default.
 * IsStoryStateLoaded turns true only after the backpack and actors are synced, and scene markers
 * wait for that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Story
{
	public class Story : ISceneLoadable
	{
		#region private
		private readonly Dictionary<string, LevelState> levelStates = new Dictionary<string, LevelState>();
		private GlobalState globalState;
		private PlayerState playerState;
		private JSONArray initialStoryStates;
		private JSONArray actorInstanceDeclarations;
		private ItemsForSale[] initialItemsForSale;

		private bool storyStateLoaded = false;
		#endregion

		#region init-kill
		public Story()
		{
			DialogMan = new LornevelDialogManager();
			ActorMan = new ActorManager();
			SceneStateMan = new SceneStateManager();
			BroadcastMan = new BroadcastManager();
			CorridorDrawingMan = new CorridorDrawingManager();
			QuestMan = new QuestManager();
			ShopMan = new ShopManager();
			SoundBundleMan = MonoSingleton<SoundBundleManager>.Instance;
		}
		#endregion

		#region accessors

		#region public
		public DialogManager DialogMan { get; private set; }
		public ActorManager ActorMan { get; private set; }
		public SceneStateManager SceneStateMan { get; private set; }
		public BackPack BackPack { get; private set; }
		public CorridorDrawingManager CorridorDrawingMan { get; private set; }
		public SoundBundleManager SoundBundleMan { get; private set; }
		public BroadcastManager BroadcastMan { get; private set; }
		public QuestManager QuestMan { get; private set; }
		public ShopManager ShopMan { get; private set; }
		public Storage Storage { get; private set; }

		public PlayerState PlayerState { get { return playerState; } }
		public DateTime LastChange { get { return lastchange; } }
		public bool IsStoryStateLoaded { get { return storyStateLoaded; } }
		#endregion

		#region protected
		/// <summary>
		/// The game controller treats the story as loaded once the actor manager reports that its
		/// actors have started.
		/// </summary>
		bool ISceneLoadable.IsLoadableLoaded { get { return ActorMan.AreActorsStarted; } }
		bool ISceneLoadable.UnregisterWhenFinished { get { return false; } }
		#endregion

		#endregion
		
		#region global-state
		public int StoryVersion {
			get {
				return globalState.LatestVersion;
			}
		}

		public bool IsRedDevilsActive {
			get {
				return globalState.IsRedDevilsActive;
			}
		}

		public bool IsHalloweenActive {
			get {
				return globalState.IsHalloweenActive;
			}
		}

		public bool IsEasterActive
		{
			get
			{
				return globalState.IsEasterActive;
			}
		}

		public bool IsChristmasActive
		{
			get
			{
				return globalState.IsChristmasActive;
			}
		}

		public int StoryGrade
		{
			get
			{
				return ProfileMan.Instance.Profile.Grade;
			}
		}

		public ActorId CurrentForcedEquipable {
			get {
				SceneState state = GameController.Story.SceneStateMan.GetCurrentSceneState();
				// A value in the scene state overrides the scene info. It is stored as a number,
				// so it is cast to int before ActorId.
				if(state != null && state.HasValue("forcedequipable")) {
					return (ActorId) (int) state.GetNumber("forcedequipable");
				}
				else {				
					LevelInfo sceneInfo = GameController.Instance.CurrentSceneInfo;
					return sceneInfo.forcedEquipable;
				}
			}
		}

		public short SceneDefaultState {
			get {
				return GameController.Instance.CurrentSceneInfo.startingPlayerStateId;
			}
		}
		#endregion

		/// <summary>
		/// Returns a copy of the first initial setup entry whose "object" matches, so callers can
		/// change it freely. With no match it returns an object holding only an empty "data"
		/// object. Load must have run first, because initialStoryStates is set there.
		/// </summary>
		public JSONObject GetInitialStoryState(int objectId)
		{		
			for(int i = 0; i < initialStoryStates.Length; i++)
				if((int) initialStoryStates[i].Obj.GetNumber("object") == objectId) return new JSONObject(initialStoryStates[i].Obj);

			return new JSONObject {{"data", new JSONObject()}};
		}

		/// <summary>
		/// Looks up the level state by the current story name. A missing entry logs a warning and
		/// returns null, which CurrentAct and SetActFinished both handle.
		/// </summary>
		public LevelState GetLevelState()
		{
			string name = GameController.Instance.CurrentStoryName;
			if(levelStates.ContainsKey(name)) return levelStates[name];
			Debug.LogWarning("Levelstate for " + name + " not found!");
			return null;
		}
		
		public ItemsForSale[] GetInitialItemsForSale()
		{
			return initialItemsForSale;
		}
		
		public string WorldDoorSpawn { get; private set; }

		public string LornevelMap { get; private set; }
		
		//State god functions
		public int CurrentAct
		{
			get
			{
				LevelState state = GetLevelState();
				if(state == null) return 1;
				// Checks from the highest act down, so the latest finished flag wins: with
				// act1finished and act3finished set, the result is 4. With no level state or no
				// flags the result is 1.
				if(state.HasValue("act5finished")) return 6;
				if(state.HasValue("act4finished")) return 5;
				if(state.HasValue("act3finished")) return 4;
				if(state.HasValue("act2finished")) return 3;
				if(state.HasValue("act1finished")) return 2;
				return 1;
			}
		}

		public void SetActFinished(int act, StateSaveRequest req) {
			LevelState state = GetLevelState();
			if(state == null) return;
			
			// For act 2 the key is "act2finished". If the flag is already true the method returns
			// early, so neither the request nor the ActChanged broadcast is repeated.
			string actvar = string.Format("act{0}finished",act);
			if(state.GetBool(actvar)) return; // nothing to do

			state.SetBool(actvar, true); 
			req.Add(state);
			Messenger.Broadcast(Messages.ActChanged);
		}

		/// <summary>
		/// Storage is only created when the profile contains a storage object; otherwise it is
		/// skipped.
		/// </summary>
		public void Unload()
		{
			// The listeners are removed first, so no scene or dialog event reaches managers that
			// are being unloaded. BackPack is null unless the profile reply had a backpack object,
			// hence its check.
			Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneChanged);
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
			MonoSingleton<GameController>.Instance.UnregisterLoadable(this);
			if(Storage != null) Storage.Unload();
			SoundBundleMan.Unload();
			QuestMan.Unload();
			if(BackPack != null) BackPack.Unload();
			ActorMan.Unload();
		}
			
		public void Load(StoryData storydata, AudioClip[] shareAudioClips, TextAsset extraDialogs)
		{
            Debug.Log(string.Format("<color=\"{1}\">Loading story {0}</color>", storydata.name, "#559955"));
			MonoSingleton<GameController>.Instance.RegisterLoadable(this);
			BroadcastMan.Init();
			CorridorDrawingMan.Init();
			SoundBundleMan.InitializeSharedAudio(shareAudioClips);
			QuestMan.Init();
			Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneChanged);
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
			// Missing setup or declaration assets become empty arrays, so the later loops over
			// them do nothing instead of failing.
			initialStoryStates = storydata.initialSetup != null ? JSONArray.Parse(storydata.initialSetup.text) : new JSONArray();
			actorInstanceDeclarations = storydata.actorInstanceDeclarations != null ? JSONArray.Parse(storydata.actorInstanceDeclarations.text) : new JSONArray();
			List<TextAsset> dialogs = new List<TextAsset>(storydata.dialogs);
			// The extra dialogs are loaded last, after the story's own dialog assets.
			dialogs.Add(extraDialogs);
			// The array is copied, so GetInitialItemsForSale hands out a different array from the
			// one in the story data.
			initialItemsForSale = (ItemsForSale[])storydata.initialSaleItems.Clone();
			WorldDoorSpawn = storydata.worldDoorSpawn;
			LornevelMap = storydata.lornevelMap;
			DialogMan.LoadDialogData(dialogs);
			// The reply is handled by OnStoryReceived. Until that succeeds, IsStoryStateLoaded
			// stays false.
			ProfileMan.Instance.GetData("child/states", OnStoryReceived);
		}
		#region public functions
		private void OnDialogEnded(DialogMessageArgs args)
		{
			DialogState ds = DialogMan.GetDialogState(args.dialog);
			// Only dialogs with a recorded state report a talked action.
			if(ds != null) Actions.TalkedAction(ds.Name);
		}

		public void StartDialog(string dialogid)
		{
			DialogMan.StartDialog(dialogid);
		}
		#endregion
		#region Callbacks
		private void OnSceneChanged(string scene) {
			Debug.Log("Scene changed: "+scene);
			// Actors are started for the new scene before its scene behaviour starts.
			ActorMan.StartActors(scene);
			SceneStateMan.StartSceneBehaviour(scene);
		}

		DateTime lastchange = new DateTime(2014,1,1);

		private void OnStoryReceived(ProfileRequestData data) {
			// On any profile error nothing is built and the loaded flag stays false.
			if(data.Error == ProfileErrors.None) {

				// create dict for fast lookup
				Dictionary<int, JSONObject> gameobjectsDict = new Dictionary<int, JSONObject>();
				Dictionary<int, List<JSONObject> > statesDict = new Dictionary<int, List<JSONObject>>();
				JSONArray gameobjects = data.JSON.GetArray("gameObjects");
				for(int i=0; i < gameobjects.Length; i++)
				{
					// Dictionary.Add throws if two game objects share an id.
					gameobjectsDict.Add((int) gameobjects[i].Obj.GetNumber("id"), gameobjects[i].Obj);
				}

				JSONArray states = data.JSON.ContainsKey("states") ? data.JSON.GetArray("states") : null;
				if(states != null) {
					for(int i=0; i < states.Length; i++)
					{
						int objectid = (int)states[i].Obj.GetNumber("object");
						if( ! statesDict.ContainsKey( objectid ) ) {
							statesDict.Add(objectid, new List<JSONObject>());
						}
						statesDict[objectid].Add(states[i].Obj);

						// A state that points at an unknown game object stops the whole load. The
						// SceneLoaded listener is removed and the loaded flag is never set.
						if(!gameobjectsDict.ContainsKey(objectid)) {
							Debug.LogError(string.Format("A story state cannot find gameobject with objectid {0}.", objectid));
							Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneChanged);
							return;
						}
					}
				}


				/*
				Add the deprecated actor instances from 
				actorInstanceDeclarations.txt.
				*/
				IEnumerable<JSONObject> deprecatedActorInstances;
				//Check if declaration file contains duplicate ids
				deprecatedActorInstances = actorInstanceDeclarations.GroupBy(jValue => jValue.Obj.GetString("id")).Select(group => {
					// Declarations are grouped by "id". A duplicate id logs an error, and only the
					// first declaration is kept.
					if(group.Count() > 1) Debug.LogError(string.Format("Duplicate actor id's found in the actor instances txt: '{0}'", group.First().Obj.GetString("id")));
					return group.First().Obj;
				});
				// Add the instances not in dataset.
				deprecatedActorInstances = deprecatedActorInstances.Where(jObj => statesDict.SelectMany(kvp => kvp.Value).All(stateObj => stateObj.GetString("id") != jObj.GetString("id")));

				// The query is lazy and runs here. A declaration is added only if no loaded state
				// has the same "id", and it joins any states its object already has.
				foreach(JSONObject jObj in deprecatedActorInstances) {
					int objectIdValue = (int) jObj.GetNumber("object");
					
					if(statesDict.ContainsKey(objectIdValue)) statesDict[objectIdValue].Add(jObj);
					else statesDict.Add(objectIdValue, new List<JSONObject>(){jObj});
				}

				foreach(JSONValue jValue in initialStoryStates)
				{
					int stateObjectId = (int) jValue.Obj.GetNumber("object");
					// The initial setup only fills objects that have no state yet. Once the first
					// entry for an object creates its list, later entries for that object are
					// skipped.
					if(!statesDict.ContainsKey(stateObjectId))
					{
						statesDict.Add(stateObjectId, new List<JSONObject>(){jValue.Obj});
					}
				}

				// Pads whenever a game object has no state, so every game object gets
				// at least one state.
				JSONObject defaultState = new JSONObject {{"data", new JSONObject()}};
				foreach(int i in gameobjectsDict.Keys) {
					if(!statesDict.ContainsKey(i)) {
						statesDict.Add(i, new List<JSONObject>());
						statesDict[i].Add(new JSONObject(defaultState));
					}
				}

				// First throws if no game object has type "global". Only the first state of that
				// object feeds GlobalState.
				int globalObjectId = gameobjectsDict.First(kvp => gameobjectsDict[kvp.Key].GetString("type")=="global").Key;
				JSONObject globalStateObj = statesDict[globalObjectId][0];
				JSONObject globalObj = gameobjectsDict[globalObjectId];
				globalState = new GlobalState(globalStateObj, globalObj);
				// Each state is dispatched by its object's type. For backpack, player and storage,
				// each state replaces the one before, so the last wins. A repeated level name
				// keeps the first level state and logs an error.
				foreach(int key in statesDict.Keys) {
					if(!gameobjectsDict.ContainsKey(key)) {
						Debug.LogError(string.Format("Story is corrupt, {0} was not found in gameobjects dictionary", key));
						continue;
					}
					JSONObject goObj = gameobjectsDict[key];
					List<JSONObject> goStates = statesDict[key];
					
					foreach(JSONObject goStateObj in goStates) {
						if(goObj.GetString("type")=="actor") {
                            ActorMan.AddActor(goStateObj, goObj);
						}
						else if(goObj.GetString("type")=="backpack") {
							BackPack = new BackPack(ActorMan, new BackPackState(goStateObj, goObj));
						}
						else if(goObj.GetString("type")=="dialog") {
							DialogMan.SetDialogState(new DialogState(goStateObj, goObj));
						}
						else if(goObj.GetString("type")=="level") {
							LevelState levelState = new LevelState(goStateObj, goObj);
							if(levelStates.ContainsKey(levelState.Name)) Debug.LogError(string.Format("level states already contain a record for {0}", levelState.Name));
							else levelStates.Add(levelState.Name, levelState);
						}
						else if(goObj.GetString("type")=="player") {
							playerState = new PlayerState(goStateObj, goObj);
						}
						else if(goObj.GetString("type")=="scene") {
							SceneStateMan.AddSceneState(goStateObj, goObj);
						}
                        else if (goObj.GetString("type") == "shop") {
                            ShopMan.AddShop(goStateObj, goObj);
                        }
						else if(goObj.GetString("type")=="storage") {
							Storage = new Storage(new StorageState(goStateObj, goObj));
						}
					}
				}
				Debug.Log(string.Format("<color=\"{1}\">Story data initialised, VERSION {0}</color>", 
				                        StoryVersion, "#559955"));

				// The backpack syncs before the actors, and only after both does the loaded flag
				// that StateId markers poll get set.
				BackPack.SyncWithState();
				ActorMan.SyncWithState();
				storyStateLoaded = true;
			}
		}
		#endregion
	}
}
