using System;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story {

	/// <summary>
	/// Typed view over the actor's stored state. Each property reads or writes one key, so renaming
	/// a key string breaks existing saves.
	/// </summary>
	public class ActorState : StoryState, ActorStoryParameter {

		private OnelinerGroup onelinerGroup;

		#region Constructors
		public ActorState(JSONObject state, JSONObject data) : base (state, data) {}
		
		public ActorState(ActorState other) : base(other) {}
		
		public ActorState(JSONObject state, ActorState other) : base(state, other) {}

		public ActorState(ActorState other, string stateId) : base(other, stateId) {}
		#endregion
		
		#region Story Actor State Properties
		
		/// <summary>
		/// Gets or sets the current scene.
		/// </summary>
		/// <value>The current scene.</value>
		public string CurrentScene {
			get { return GetString("scene"); }
			set { SetString("scene", value); }
		}

		/// <summary>
		/// Gets or sets the current story.
		/// </summary>
		/// <value>The current story.</value>
		public string CurrentStory {
			get { return GetString("level"); }
			set { SetString("level", value); }
		}

		/// <summary>
		/// Gets or sets the Spawnpoint ID linked to this actor.
		/// </summary>
		/// <value>The spawnpoint id.</value>
		public string SpawnPoint {
			get { return GetString("spawn"); }
			set { SetString("spawn", value); }
		}

		/// <summary>
		/// Gets or sets the UI image.
		/// </summary>
		/// <value>The UI image.</value>
		public string UIImage {
			get { return GetString("uiimage"); }
			set { SetString("uiimage", value); }
		}

		/// <summary>
		/// Gets or sets the map icon
		/// </summary>
		/// <value>The min image.</value>
		public string MapIcon {
			get { return GetString("mapicon"); }
			set { SetString("mapicon", value); }
		}
		
		/// <summary>
		/// Gets or sets the name of the prefab.
		/// </summary>
		/// <value>The name of the prefab.</value>
		public string Prefab {
			get { return GetString("prefab"); }
			set { SetString("prefab", value); }
		}
		
		/// <summary>
		/// Gets or sets the name of the Inventory display prefab.
		/// </summary>
		/// <value>The inventory item name of the display prefab.</value>
		public string DisplayItemPrefab {
			get { return GetString("displayItem"); }
			set { SetString("displayItem", value); }
		}
		
		/// <summary>
		/// Gets or sets the name of the Behaviour.
		/// </summary>
		/// <value>The name of the Behaviour.</value>
		public string CurrentBehaviour {
			get { return GetString("behaviour"); }
			set { SetString("behaviour", value); }
		}
		
		/// <summary>
		/// Gets or sets the name of the current dialog.
		/// </summary>
		/// <value>The name of the current dialog.</value>
		public string CurrentDialog {
			get { return GetString("currentdialog"); }
			set { SetString("currentdialog", value); }
		}

		/// <summary>
		/// Stores custom callback method that this actor should use instead of
		/// the usual ActorLoader. Can be used to alter how or what prefab
		/// an actor should load.
		/// 
		/// To change just change a field in the loader you can:
		/// loader="GameController.StoryActorLoader&params={field:value}"
		/// </summary>
		/// <value>The loader.</value>
		public string Loader {
			get { return GetString("loader"); }
			set { SetString("loader", value); }
		}
		
		/// <summary>
		/// Gets or sets the alternative localization key. This is the
		/// key that is used to identify what Actor Id this actor state
		/// is based on.
		/// </summary>
		/// <value>The alt local key.</value>
		public string AltLocaKey {
			get { return GetString("altlocakey"); }
			set { SetString("altlocakey", value); }
		}
		
		/// <summary>
		/// Gets or sets if can be discarded by hand
		/// </summary>
		/// <value><c>true</c> if discard by hand enabled; otherwise, <c>false</c>.</value>
		public bool DiscardByHandEnabled {
			get { return GetBool("discardbyhandenabled"); }
			set { SetBool("discardbyhandenabled", value); }
		}
		
		/// <summary>
		/// Gets or sets if this actor can be charged up
		/// </summary>
		/// <value><c>true</c> if is chargeable; otherwise, <c>false</c>.</value>
		public bool IsChargeable {
			get { return GetBool("chargeable"); }
			set { SetBool("chargeable", value); }
		}
		
		/// <summary>
		/// Gets or sets if this actor can be filled (i.e. battery filled up with acid)
		/// </summary>
		/// <value><c>true</c> if is fillable; otherwise, <c>false</c>.</value>
		public bool IsFillable {
			get { return GetBool("fillable"); }
			set { SetBool("fillable", value); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has loader.
		/// </summary>
		/// <value><c>true</c> if this instance has loader; otherwise, <c>false</c>.</value>
		public bool HasLoader {
			get {
				return !string.IsNullOrEmpty(Loader);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has alt localization key.
		/// </summary>
		/// <value><c>true</c> if has alt local key; otherwise, <c>false</c>.</value>
		public bool HasAltLocaKey {
			get {
				return !string.IsNullOrEmpty(AltLocaKey);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has a special oneliner bundle.
		/// </summary>
		/// <value><c>true</c> if has onelinerbundle; otherwise, <c>false</c>.</value>
		public bool HasOnelinerbundle {
			get {
				return GetBool("hasonelinerbundle");
			}
		}
		
		/// <summary>
		/// Gets an alternative onelinerbundle i.o.t. overwrite the
		/// localization key sent to the contextual voice over etc.
		/// </summary>
		/// <value>The name of the oneliner bundle.</value>
		public string AltOnelinerbundle {
			get {
				return GetString("altonelinerbundle");
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether this instance has a custom oneliner bundle name.
		/// </summary>
		/// <value><c>true</c> if has oneliner bundle name; otherwise, <c>false</c>.</value>
		public bool HasAltOnelinerbundle {
			get {
				return !string.IsNullOrEmpty(AltOnelinerbundle);
			}
		}
		
		/// <summary>
		/// Gets or sets the oneliner group.
		/// </summary>
		/// <value>The oneliner group.</value>
		public int OnelinerGroup {
			get {
				// A cached group built during an earlier act is dropped and replaced with a new
				// default group. A value set through the setter only lasts while its act is still
				// current.
				if (onelinerGroup == null || onelinerGroup.Act != global::GameController.Story.CurrentAct) {
					onelinerGroup = new OnelinerGroup ();
				}
				
				return onelinerGroup.Group;
			}
			set {
				onelinerGroup = new OnelinerGroup (value);
			}
		}

		/// <summary>
		/// Gets the behaviour parameters. Null if not available!
		/// </summary>
		/// <value>The behaviour parameters.</value>
		public BehaviourParameters BehaviourParameters { get; private set; }

		/// <summary>
		/// Applies the behaviour parameters withe state.
		/// </summary>
		/// <returns>The behaviour parameters.</returns>
		public T ApplyBehaviourParameters<T>() where T : BehaviourParameters, new() {
			// State is assigned in the initializer, so it is already set when SetDefaults runs.
			var obj = new T {
				State = this
			};

			// Apply any defaults that are set
			obj.SetDefaults ();

			BehaviourParameters = obj;
			
			// Set this in the state (in case was not set before)
			CurrentBehaviour = obj.BehaviourTypeName;
			
			return obj;
		}
		
		/// <summary>
		/// Gets or sets the name of the current behaviour state.
		/// </summary>
		/// <value>The name of the current behaviour state.</value>
		public string CurrentBehaviourState {
			get {
				// A missing key gives an empty string, so callers can compare without a null
				// check.
				return HasValue ("behaviourstate") ? GetString("behaviourstate") : string.Empty;
			}
			set { 
				SetString ("behaviourstate", value);
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether this <see cref="Lornevel.Story.ActorState"/> can be in a backpack.
		/// False: backpack takes this instances state
		/// True: backpack creates it's own state based on the clone of the other state
		/// </summary>
		/// <value><c>true</c> if can in back pack; otherwise, <c>false</c>.</value>
		public bool CanInBackPack {
			get { 
				return GetBool("caninbackpack"); 
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether this <see cref="Lornevel.Story.ActorState"/> can be equipped.
		/// </summary>
		/// <value><c>true</c> if can be equipped; otherwise, <c>false</c>.</value>
		public bool CanBeEquipped {
			get { 
				return GetBool("canbeequipped"); 
			}
			set { 
				SetBool("canbeequipped", value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Lornevel.Story.ActorState"/> is equipped.
		/// </summary>
		/// <value><c>true</c> if is equipped; otherwise, <c>false</c>.</value>
		public bool IsEquipped {
			get { 
				return GetBool("equipped"); 
			}
			set { 
				// When CanBeEquipped is false the write is dropped without any signal. Set
				// CanBeEquipped first.
				if (CanBeEquipped) {
					SetBool("equipped", value);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is stackable.
		/// </summary>
		/// <value><c>true</c> if is stackable; otherwise, <c>false</c>.</value>
		public bool Stackable {
			get {
				// An absent flag means stackable. Only an explicit "notstackable" true turns
				// stacking off.
				return HasValue ("notstackable") ? !GetBool ("notstackable") : true;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether this <see cref="Lornevel.Story.ActorState"/> can be bought multiple times.
		/// When a state cannot (false) it automatically becomes a sold state at that point. Sold states are hidden
		/// from the inventory and cannot be bought anymore.
		/// </summary>
		/// <value><c>true</c> if can buy multiple; otherwise, <c>false</c>.</value>
		public bool CanBuyMultiple {
			get { 
				return GetBool("canbuymultiple"); 
			}
		}
		
		/// <summary>
		/// Quest marker stored as a number. Converted saves hold numbers here; see ConvertFrom2To3.
		/// </summary>
		public QuestNavInfo.QuestIconType CurrentQuestStatus {
			get {
				// The stored number is truncated to an int. Any value that is not an enum member,
				// a missing key included, reads as Inactive.
				int iconType = (int)GetNumber ("questindicator");
				if(!Enum.IsDefined(typeof(QuestNavInfo.QuestIconType),iconType)) {
					return QuestNavInfo.QuestIconType.Inactive;
				}

				return (QuestNavInfo.QuestIconType)iconType;
			}
			set { 
				SetNumber("questindicator",(int)value); 
			}
		}
		
		/// <summary>
		/// A missing key reads as -1 cast to QuestId. Callers compare against that, not against a
		/// named member.
		/// </summary>
		public QuestId QuestIdOnPickup {
			get {
				return (QuestId)(HasValue ("questidonpickup") ? (int)GetNumber ("questidonpickup") : -1);
			}
			set {
				SetNumber ("questidonpickup", (int)value);
			}
		}
		
		public string QuestConditionOnPickup {
			get {
				return GetString ("conditiononpickup");
			}
			set {
				SetString("conditiononpickup", value);
			}
		}
		
		public QuestId QuestIdOnPurchase {
			get {
				return (QuestId)(HasValue ("questidonpurchase") ? (int)GetNumber ("questidonpurchase") : -1);
			}
			set {
				SetNumber ("questidonpurchase", (int)value);
			}
		}
		
		public string QuestConditionOnPurchase {
			get {
				return GetString ("conditiononpurchase");
			}
			set {
				SetString("conditiononpurchase", value);
			}
		}
		
		
		#region Charge and Fill
		
		/// <summary>
		/// The current charge level for this actor. This is currently used for both charging ups
		/// or for acid filling.
		/// </summary>
		/// <value>The charge level.</value>
		public float ElectronicCharge {
			get {
				return (float)GetNumber("charge");
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether the electronic charge of this actor has reached 100%.
		/// </summary>
		/// <value><c>true</c> if this instance is fully charged; otherwise, <c>false</c>.</value>
		public bool IsFullyCharged {
			get {
				// A per-state "maxcharge" overrides the charger default. For example, charge 80
				// with maxcharge 80 counts as full.
				return HasValue("maxcharge") ? ElectronicCharge >= GetNumber ("maxcharge") : ElectronicCharge >= ElectronicsCharger.DefaultMaxCharge;
			}
		}
		#endregion
		#endregion

		#region Checklists
		/// <summary>
		/// String items live under "other" in the new format. The old flat "checklist" is used only
		/// when "actorchecklist" is missing or empty. A non-empty new checklist without "other"
		/// does nothing and logs nothing.
		/// </summary>
		public static void EnsureItemOnChecklist(Actor list, string item, StateSaveRequest ssr)
		{
			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist != null && checklist.Any())
			{
				if (checklist.ContainsKey("other"))
				{
					JSONObject otherItems = checklist.GetObject("other");
					EnsureItemOnChecklist(otherItems, list, item, ssr);
				}
			}
			else
			{
				checklist = list.State.GetObject ("checklist");
				EnsureItemOnChecklistOld(checklist, list, item, ssr);
			}
		}

		/// <summary>
		/// In the old format each key maps to a number, where 1 means checked.
		/// </summary>
		private static void EnsureItemOnChecklistOld(JSONObject checklist, Actor list, string item, StateSaveRequest ssr)
		{
			if (checklist.ContainsKey (item)) {
				// Only an exact 0 is changed. Any other number is left as it is and queues no
				// save.
				if (checklist[item].Number == 0) { // only bother if it's not on the list already
					checklist.Add (item, 1);
					// Dirty flag and save request are only issued on a real change, so repeated
					// calls do not queue extra saves.
					list.State.FlagAsDirty ();
					ssr.Add (list.State, false);
				}
			} else {
				Debug.LogError (string.Format ("The item {0} cannot be found on the checklist {1}", item, list.Name));
			}
		}
		
		private static void EnsureItemOnChecklist(JSONObject checklist, Actor list, string item, StateSaveRequest ssr)
		{
			if (checklist.ContainsKey(item))
			{
				JSONObject itemObj = checklist.GetObject(item);
				
				// A missing "complete" counts as unchecked.
				if (!itemObj.ContainsKey("complete") || itemObj.GetNumber("complete") == 0) // only bother if it's not on the list already
				{
					itemObj.Add("complete", 1);
					list.State.FlagAsDirty ();
					ssr.Add (list.State, false);
				}
			}
			else
			{
				Debug.LogError (string.Format ("The item {0} cannot be found on the checklist {1}", item, list.Name));
			}
		}

		/// <summary>
		/// Ids are looked up in both "npc" and "actor". An id in both groups is marked in both. The
		/// error is logged only when the id is in neither. This overload has no old-format
		/// fallback, so an empty "actorchecklist" does nothing.
		/// </summary>
		public static void EnsureItemOnChecklist(Actor list, ActorId item, StateSaveRequest ssr)
		{
			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist != null && checklist.Any())
			{
				bool itemIsDefined = false;

				if (checklist.ContainsKey("npc"))
				{
					JSONObject actorItems = checklist.GetObject("npc");
					itemIsDefined |= EnsureItemOnChecklist(actorItems, list, item, ssr);
				}

				if (checklist.ContainsKey("actor"))
				{
					JSONObject actorItems = checklist.GetObject("actor");
					itemIsDefined |= EnsureItemOnChecklist(actorItems, list, item, ssr);
				}
				
				if (!itemIsDefined)
				{
					Debug.LogError(string.Format("The item {0} cannot be found on the checklist {1}", item, list.Name));
				}
			}
		}
		
		private static bool EnsureItemOnChecklist(JSONObject checklist, Actor list, ActorId item, StateSaveRequest ssr)
		{
			// Keys are the decimal form of the id, e.g. id 612 becomes "612".
			string itemName = ((int)item).ToString();
			if (checklist.ContainsKey(itemName))
			{
				JSONObject itemObj = checklist.GetObject(itemName);
				
				if (!itemObj.ContainsKey("complete") || itemObj.GetNumber("complete") == 0) // only bother if it's not on the list already
				{
					itemObj.Add("complete", 1);
					list.State.FlagAsDirty ();
					ssr.Add (list.State, false);
				}

				// Returning true means the key exists, whether or not anything changed, so the
				// caller does not log it as missing.
				return true;
			}

			return false;
		}

		/// <summary>
		/// Only the "actor" group is written. An id listed under "npc", or not listed at all, is
		/// skipped without logging. An existing entry is saved on every call, even if the text is
		/// unchanged.
		/// </summary>
		public static void SetItemTextOnChecklist(Actor checklist, ActorId item, string key, string value, StateSaveRequest ssr)
		{
			JSONObject checklistObject = checklist.State.GetObject("actorchecklist");
			JSONObject actorObject = checklistObject.GetObject("actor");
			string itemName = ((int)item).ToString();
			
			if (actorObject.ContainsKey(itemName))
			{
				actorObject[itemName].Obj.Add(key, new JSONValue(value));
				checklist.State.FlagAsDirty();
				ssr.Add(checklist.State, false);
			}
		}

		/// <summary>
		/// Here the item is already the key string, i.e. the decimal id. Only the "actor" group is
		/// read, and a missing entry gives an empty string.
		/// </summary>
		public static string GetItemTextOnChecklist(Actor checklist, string item, string key)
		{
			JSONObject checklistObject = checklist.State.GetObject("actorchecklist");
			JSONObject actorObject = checklistObject.GetObject("actor");
			
			if (actorObject.ContainsKey(item))
			{
				return actorObject[item].Obj.GetString(key);
			}
			return string.Empty;
		}

		/// <summary>
		/// Mirror of EnsureItemOnChecklist(Actor, string), with the same fallback to the old flat
		/// "checklist".
		/// </summary>
		public static void RemoveItemFromChecklist(Actor list, string item, StateSaveRequest ssr)
		{
			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist != null && checklist.Any())
			{
				if (checklist.ContainsKey("other"))
				{
					JSONObject otherItems = checklist.GetObject("other");
					RemoveItemFromChecklist(otherItems, list, item, ssr);
				}
			}
			else
			{
				checklist = list.State.GetObject ("checklist");
				RemoveItemFromChecklistOld(checklist, list, item, ssr);
			}
		}

		private static void RemoveItemFromChecklistOld(JSONObject checklist, Actor list, string item, StateSaveRequest ssr)
		{
			if (checklist.ContainsKey (item)) {
				// Only an exact 1 is reset to 0. Other numbers are left untouched.
				if (checklist[item].Number == 1) { // Only bother if it's not on the list already
					checklist.Add (item, 0);
					list.State.FlagAsDirty ();
					ssr.Add (list.State, false);
				}
			} else {
				Debug.LogError (string.Format ("The item {0} cannot be found on the checklist {1}", item, list.Name));
			}
		}
		
		private static void RemoveItemFromChecklist(JSONObject checklist, Actor list, string item, StateSaveRequest ssr)
		{
			if (checklist.ContainsKey(item))
			{
				JSONObject itemObj = checklist.GetObject(item);
				
				// A missing "complete" is already unchecked, so it is not written and no save is
				// queued.
				if (itemObj.ContainsKey("complete") && itemObj.GetNumber("complete") == 1) // only bother if it is on the list, and needs posting
				{
					itemObj.Add("complete", 0);
					list.State.FlagAsDirty ();
					ssr.Add (list.State, false);
				}
			}
			else
			{
				Debug.LogError (string.Format ("The item {0} cannot be found on the checklist {1}", item, list.Name));
			}
		}

		/// <summary>
		/// Same group handling as the ActorId overload of EnsureItemOnChecklist. The id is cleared
		/// in every group that holds it.
		/// </summary>
		public static void RemoveItemFromChecklist(Actor list, ActorId item, StateSaveRequest ssr)
		{
			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist != null && checklist.Any())
			{
				bool itemIsDefined = false;

				if (checklist.ContainsKey("npc"))
				{
					JSONObject actorItems = checklist.GetObject("npc");
					itemIsDefined |= RemoveItemFromChecklist(actorItems, list, item, ssr);
				}

				if (checklist.ContainsKey("actor"))
				{
					JSONObject actorItems = checklist.GetObject("actor");
					itemIsDefined |= RemoveItemFromChecklist(actorItems, list, item, ssr);
				}

				if (!itemIsDefined)
				{
					Debug.LogError(string.Format("The item {0} cannot be found on the checklist {1}", item, list.Name));
				}
			}
		}
		
		private static bool RemoveItemFromChecklist(JSONObject checklist, Actor list, ActorId item, StateSaveRequest ssr)
		{
			string itemName = ((int)item).ToString();
			if (checklist.ContainsKey(itemName))
			{
				JSONObject itemObj = checklist.GetObject(itemName);

				if (itemObj.ContainsKey("complete") && itemObj.GetNumber("complete") == 1) // only bother if it is on the list, and needs posting
				{
					itemObj.Add("complete", 0);
					list.State.FlagAsDirty ();
					ssr.Add (list.State, false);
				}

				return true;
			}

			return false;
		}

	    /// <summary>
	    /// True if the id is complete in either "actor" or "npc". Only the new format is read.
	    /// </summary>
	    public static bool CompletedOnCheckList(Actor list, ActorId item)
	    {
            string itemName = ((int)item).ToString();
            JSONObject checklist = list.State.GetObject("actorchecklist");
            if (checklist.ContainsKey("actor"))
            {
                JSONObject actorItems = checklist.GetObject("actor");
                if (actorItems.ContainsKey(itemName))
                {
                    JSONObject itemObj = actorItems.GetObject(itemName);
                    if (itemObj.ContainsKey("complete") && itemObj.GetNumber("complete") == 1)
                    {
                        return true;
                    }
                }
            }

	        if (checklist.ContainsKey("npc"))
            {
                JSONObject npcItems = checklist.GetObject("npc");
                if (npcItems.ContainsKey(itemName))
                {
                    JSONObject itemObj = npcItems.GetObject(itemName);
                    if (itemObj.ContainsKey("complete") && itemObj.GetNumber("complete") == 1)
                    {
                        return true;
                    }
                }
            }

	        return false;
	    }

        /// <summary>
        /// String items are only read from "other"; the old flat format is not consulted.
        /// </summary>
        public static bool CompletedOnCheckList(Actor list, string item)
        {
            JSONObject checklist = list.State.GetObject("actorchecklist");
            if (checklist.ContainsKey("other"))
            {
                JSONObject otherItems = checklist.GetObject("other");
                if (otherItems.ContainsKey(item))
                {
                    JSONObject itemObj = otherItems.GetObject(item);
                    if (itemObj.ContainsKey("complete") && itemObj.GetNumber("complete") == 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

		/// <summary>
		/// Keys in "actor" and "npc" go through int.Parse, so a non-numeric key throws
		/// FormatException. Order is actor, then npc, then other. An id present in both actor
		/// groups appears twice.
		/// </summary>
		public static void GetAllChecklistItems(Actor list, out System.Collections.Generic.List<ActorId> actors, out System.Collections.Generic.List<string> other)
		{
			actors = new System.Collections.Generic.List<ActorId>();
			other = new System.Collections.Generic.List<string>();
			
			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist.ContainsKey("actor"))
			{
				JSONObject actorItems = checklist.GetObject("actor");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					actors.Add((ActorId)int.Parse(items[j]));
				}
			}
			
			if (checklist.ContainsKey("npc"))
			{
				JSONObject actorItems = checklist.GetObject("npc");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					actors.Add((ActorId)int.Parse(items[j]));
				}
			}
			
			if (checklist.ContainsKey("other"))
			{
				JSONObject otherItems = checklist.GetObject("other");
				string[] items = otherItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					other.Add(items[j]);
				}
			}
		}

		/// <summary>
		/// Same parsing and ordering rules as GetAllChecklistItems, filtered to complete entries.
		/// </summary>
		public static void GetCompletedChecklistItems(Actor list, out System.Collections.Generic.List<ActorId> actors, out System.Collections.Generic.List<string> other)
		{
			actors = new System.Collections.Generic.List<ActorId>();
			other = new System.Collections.Generic.List<string>();

			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist.ContainsKey("actor"))
			{
				JSONObject actorItems = checklist.GetObject("actor");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = actorItems.GetObject(items[j]);
					if (IsChecklistItemComplete(item))
					{
						actors.Add((ActorId)int.Parse(items[j]));
					}
				}
			}
			
			if (checklist.ContainsKey("npc"))
			{
				JSONObject actorItems = checklist.GetObject("npc");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = actorItems.GetObject(items[j]);
					if (IsChecklistItemComplete(item))
					{
						actors.Add((ActorId)int.Parse(items[j]));
					}
				}
			}
			
			if (checklist.ContainsKey("other"))
			{
				JSONObject otherItems = checklist.GetObject("other");
				string[] items = otherItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = otherItems.GetObject(items[j]);
					if (IsChecklistItemComplete(item))
					{
						other.Add(items[j]);
					}
				}
			}
		}

		/// <summary>
		/// Same parsing and ordering rules as GetAllChecklistItems, filtered to entries that are
		/// not complete.
		/// </summary>
		public static void GetUncompletedChecklistItems(Actor list, out System.Collections.Generic.List<ActorId> actors, out System.Collections.Generic.List<string> other)
		{
			actors = new System.Collections.Generic.List<ActorId>();
			other = new System.Collections.Generic.List<string>();

			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist.ContainsKey("actor"))
			{
				JSONObject actorItems = checklist.GetObject("actor");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = actorItems.GetObject(items[j]);
					if (!IsChecklistItemComplete(item))
					{
						actors.Add((ActorId)int.Parse(items[j]));
					}
				}
			}
			
			if (checklist.ContainsKey("npc"))
			{
				JSONObject actorItems = checklist.GetObject("npc");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = actorItems.GetObject(items[j]);
					if (!IsChecklistItemComplete(item))
					{
						actors.Add((ActorId)int.Parse(items[j]));
					}
				}
			}
			
			if (checklist.ContainsKey("other"))
			{
				JSONObject otherItems = checklist.GetObject("other");
				string[] items = otherItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = otherItems.GetObject(items[j]);
					if (!IsChecklistItemComplete(item))
					{
						other.Add(items[j]);
					}
				}
			}
		}

		/// <summary>
		/// An id present under both "actor" and "npc" is counted once per group.
		/// </summary>
		public static int GetNumberOfCompletedChecklistItems(Actor list)
		{
			int numCompleted = 0;

			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist.ContainsKey("actor"))
			{
				JSONObject actorItems = checklist.GetObject("actor");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = actorItems.GetObject(items[j]);
					if (IsChecklistItemComplete(item))
					{
						numCompleted++;
					}
				}
			}
			
			if (checklist.ContainsKey("npc"))
			{
				JSONObject actorItems = checklist.GetObject("npc");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = actorItems.GetObject(items[j]);
					if (IsChecklistItemComplete(item))
					{
						numCompleted++;
					}
				}
			}
			
			if (checklist.ContainsKey("other"))
			{
				JSONObject otherItems = checklist.GetObject("other");
				string[] items = otherItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = otherItems.GetObject(items[j]);
					if (IsChecklistItemComplete(item))
					{
						numCompleted++;
					}
				}
			}

			return numCompleted;
		}
		
		public static int GetNumberOfUncompletedChecklistItems(Actor list)
		{
			int numUncompleted = 0;
			
			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist.ContainsKey("actor"))
			{
				JSONObject actorItems = checklist.GetObject("actor");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = actorItems.GetObject(items[j]);
					if (!IsChecklistItemComplete(item))
					{
						numUncompleted++;
					}
				}
			}
			
			if (checklist.ContainsKey("npc"))
			{
				JSONObject actorItems = checklist.GetObject("npc");
				string[] items = actorItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = actorItems.GetObject(items[j]);
					if (!IsChecklistItemComplete(item))
					{
						numUncompleted++;
					}
				}
			}
			
			if (checklist.ContainsKey("other"))
			{
				JSONObject otherItems = checklist.GetObject("other");
				string[] items = otherItems.Keys.ToArray();
				for (int j = 0, l = items.Length; j < l; j++)
				{
					JSONObject item = otherItems.GetObject(items[j]);
					if (!IsChecklistItemComplete(item))
					{
						numUncompleted++;
					}
				}
			}
			
			return numUncompleted;
		}

		/// <summary>
		/// Each entry is either complete or not, so completed plus uncompleted always equals this
		/// total. For example, 3 actor, 2 npc and 4 other entries give 9.
		/// </summary>
		public static int GetNumberOfChecklistItems(Actor list)
		{
			int numItems = 0;
			
			JSONObject checklist = list.State.GetObject("actorchecklist");
			if (checklist.ContainsKey("actor"))
			{
				JSONObject actorItems = checklist.GetObject("actor");
				numItems += actorItems.Keys.Count;
			}
			
			if (checklist.ContainsKey("npc"))
			{
				JSONObject actorItems = checklist.GetObject("npc");
				numItems += actorItems.Keys.Count;
			}
			
			if (checklist.ContainsKey("other"))
			{
				JSONObject otherItems = checklist.GetObject("other");
				numItems += otherItems.Keys.Count;
			}
			
			return numItems;
		}

		static private bool IsChecklistItemComplete(JSONObject checklistItem)
		{
			// Only an exact 1 is complete. Any other number, or no key, is not.
			return checklistItem.ContainsKey("complete") && checklistItem.GetNumber("complete") == 1;
		}

		public enum ChecklistOption {All, Checked, Unchecked}

		/// <summary>
		/// Reads the old flat format only. Every value other than exactly 1 lands in the unchecked
		/// list.
		/// </summary>
		public static System.Collections.Generic.List<string> GetChecklistItemsOld(Actor list, ChecklistOption option)
		{
			System.Collections.Generic.List<string> isCheckedList = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> isNotCheckedList = new System.Collections.Generic.List<string>();
			
			JSONObject checklist = list.State.GetObject("checklist");
			
			foreach (System.Collections.Generic.KeyValuePair<string,JSONValue> item in checklist)
			{
				if (item.Value.Number == 1)
					isCheckedList.Add(item.Key);
				else
					isNotCheckedList.Add(item.Key);
			}

			switch (option)
			{
			case ChecklistOption.All:
				// For All, checked keys come first, then unchecked keys.
				isCheckedList.AddRange(isNotCheckedList);
				return isCheckedList;
			case ChecklistOption.Checked:
				return isCheckedList;
			case ChecklistOption.Unchecked:
				return isNotCheckedList;
			// Values cast outside the enum fall back to the unchecked list.
			default:
				return isNotCheckedList;
			}
		}
		#endregion

		#region Conversion

		/// <summary>
		/// Older saves stored the quest marker as an enum name. It is rewritten as its number.
		/// States without the key are left as they are, with no save queued.
		/// </summary>
		public void ConvertFrom2To3(StateSaveRequest ssr)
		{
			if (GetVersion() >= 3)
				return;

			if (!HasValue("questindicator"))
				return;

			int iconType = 0;

			// Enum.IsDefined matches member names exactly and case-sensitively. Any other text,
			// digits included, becomes 0.
			string val = GetString("questindicator");
			if(!string.IsNullOrEmpty(val) && Enum.IsDefined(typeof(QuestNavInfo.QuestIconType),val) )
			{
				iconType = (int)Enum.Parse(typeof(QuestNavInfo.QuestIconType),val);
			}

			// The old entry is removed before the number is written under the same key.
			RemoveValue("questindicator");
			SetNumber("questindicator",iconType);
			FlagAsDirty();
			ssr.Add(this,false);
		}

		/// <summary>
		/// Converts from version 4 to 5. The particles of the cocktail actor were defined as a string, this is
		/// changed to an array with the access code being a string.
		/// </summary>
		/// <param name="ssr">State Save Request.</param>
		public void ConvertFrom4To5(StateSaveRequest ssr)
		{
			if (GetVersion() >= 5)
				return;

			// This conversion only matters for the cocktail actor, which actorId is 612.
			if (ObjectId != (int)ActorId.Cocktail)
				return;
			
			const string particles = "particles";
			JSONObject data = GetObject("cocktaildata");
			
			if (!data.ContainsKey(particles))
				return; 
			
			string particle = data.GetString(particles);
			
			// The single string becomes a one-element array under the same key, e.g. "spark"
			// becomes ["spark"].
			data.Remove(particles);
			
			JSONArray new_array;
			
			new_array = new JSONArray();
			
			new_array.Add(particle);
			
			data.Add(particles, new_array);
			
			FlagAsDirty();
			ssr.Add(this, false);         
		}
        
		/// <summary>
		/// Converts from version 5 to 6. Change old style of check list to
        /// new style.
		/// </summary>
		/// <param name="ssr">State Save Request.</param>
		public void ConvertFrom5To6(StateSaveRequest ssr)
		{
			if (GetVersion() >= 6)
				return;

            JSONObject checkList = GetObject("checklist");

		    // An empty old checklist is left in place and no "actorchecklist" is created, so the
		    // old-format fallbacks still apply to it.
		    if (checkList.Keys.Count > 0)
		    {
                JSONObject newChecklist = ChecklistConverter.ConvertChecklist((ActorId)ObjectId, checkList);
                SetObject("actorchecklist", newChecklist);
                // Once the flat "checklist" is removed, the old-format readers no longer find data
                // for this actor.
                RemoveValue("checklist");
                FlagAsDirty();
                ssr.Add(this, false);
		    }
		}

        #endregion
	}
}
