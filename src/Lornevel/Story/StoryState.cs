using System;
using System.Collections.Generic;
using System.Linq;
using Lornevel;

namespace Lornevel.Story
{
	/// <summary>
	/// One stored state of a story game object, as the server keeps it in child/states.
	/// The state record is {"object":&lt;game object id&gt;,"id":"&lt;state id&gt;","version":n,"data":{...}}
	/// and the game object it belongs to is {"id":n,"type":"actor|backpack|dialog|global|level|player|scene|shop|storage","name":"...","cost":n}.
	/// All values live in "data". Every setter flags the state dirty when the value changes; code that
	/// changes an object or array got from GetObject/GetValue in place must call FlagAsDirty itself.
	/// A StateSaveRequest saves the dirty states and clears the flag once the server has them.
	/// </summary>
	public class StoryState
	{
		/// <summary>
		/// Version of the data layout this code writes. States without a version are new (initial or
		/// default data) and so already in this layout; the ConvertFrom* steps of ActorState bring older
		/// saves up to it.
		/// </summary>
		public const int CurrentVersion = 6;

		private readonly JSONObject gameObject;
		private readonly JSONObject data;
		private readonly string stateId;
		private int version;
		private int changeCount;
		private int savedChangeCount;

		#region Constructors
		/// <summary>
		/// Wraps a state record of the given game object. A record without an id is a state the server
		/// does not have yet: it gets a new id and starts dirty.
		/// </summary>
		public StoryState(JSONObject state, JSONObject gameObject)
		{
			this.gameObject = gameObject ?? new JSONObject();

			data = state != null && state.ContainsKey("data") && state["data"].Type == JSONValueType.Object
				? state.GetObject("data")
				: new JSONObject();

			version = state != null && state.ContainsKey("version") && state["version"].Type == JSONValueType.Number
				? (int)state.GetNumber("version")
				: CurrentVersion;

			string id = state != null && state.ContainsKey("id") && state["id"].Type == JSONValueType.String
				? state.GetString("id")
				: null;

			if (string.IsNullOrEmpty(id))
			{
				stateId = NewStateId();
				FlagAsDirty();
			}
			else
			{
				stateId = id;
			}
		}

		/// <summary>
		/// A copy of another state under a new id; the copy is not stored yet, so it starts dirty.
		/// </summary>
		public StoryState(StoryState other) : this(other, NewStateId())
		{
		}

		/// <summary>
		/// A new state record for the same game object as the other state.
		/// </summary>
		public StoryState(JSONObject state, StoryState other) : this(state, other.gameObject)
		{
		}

		/// <summary>
		/// A copy of another state's data under the given id; it starts dirty.
		/// </summary>
		public StoryState(StoryState other, string stateId)
		{
			gameObject = other.gameObject;
			data = new JSONObject(other.data);
			version = other.version;
			this.stateId = string.IsNullOrEmpty(stateId) ? NewStateId() : stateId;
			FlagAsDirty();
		}
		#endregion

		#region Identity
		/// <summary>
		/// The id of this state; several states (actor instances) can share one game object.
		/// </summary>
		public string StateId { get { return stateId; } }

		/// <summary>
		/// The id of the game object (for actors the ActorId number).
		/// </summary>
		public int ObjectId { get { return (int)gameObject.GetNumber("id"); } }

		/// <summary>
		/// The name of the game object: actor name, scene name, story name of a level, dialog title.
		/// </summary>
		public string Name { get { return gameObject.ContainsKey("name") ? gameObject.GetString("name") : string.Empty; } }

		/// <summary>
		/// Price in coins of the game object when it is sold; 0 when it has none.
		/// </summary>
		public int ShopCost { get { return gameObject.ContainsKey("cost") ? (int)gameObject.GetNumber("cost") : 0; } }

		/// <summary>
		/// The data layout version this state was stored with.
		/// </summary>
		public int GetVersion()
		{
			return version;
		}
		#endregion

		#region Saving
		/// <summary>
		/// False for temporary states (for example a temporary duplicate actor): save requests skip them.
		/// </summary>
		public bool ShouldBeSaved { get; set; } = true;

		public bool IsDirty { get { return changeCount != savedChangeCount; } }

		public void FlagAsDirty()
		{
			changeCount++;
		}

		internal int ChangeCount { get { return changeCount; } }

		/// <summary>
		/// The record as it is sent to the server, stamped with the layout version this code writes.
		/// </summary>
		internal JSONObject ToSaveRecord()
		{
			return new JSONObject
			{
				{"object", ObjectId},
				{"id", stateId},
				{"version", CurrentVersion},
				{"data", data}
			};
		}

		/// <summary>
		/// Called when the server stored the state as it was at change count savedCount. Changes made
		/// after the request was sent keep the state dirty.
		/// </summary>
		internal void MarkSaved(int savedCount)
		{
			version = CurrentVersion;
			if (savedCount > savedChangeCount)
			{
				savedChangeCount = savedCount;
			}
		}

		private static string NewStateId()
		{
			return Guid.NewGuid().ToString();
		}
		#endregion

		#region Values
		public bool HasValue(string key)
		{
			return data.ContainsKey(key);
		}

		/// <summary>
		/// The stored value itself (not a copy), or null when the key is missing.
		/// </summary>
		public JSONValue GetValue(string key)
		{
			return data.ContainsKey(key) ? data[key] : null;
		}

		public void RemoveValue(string key)
		{
			if (!data.ContainsKey(key))
				return;

			data.Remove(key);
			FlagAsDirty();
		}

		/// <summary>
		/// False when missing; a number counts as true when it is not 0.
		/// </summary>
		public bool GetBool(string key)
		{
			JSONValue value = GetValue(key);
			if (value == null)
				return false;
			if (value.Type == JSONValueType.Boolean)
				return value.Boolean;
			if (value.Type == JSONValueType.Number)
				return value.Number != 0;
			return false;
		}

		public void SetBool(string key, bool value)
		{
			JSONValue old = GetValue(key);
			if (old != null && old.Type == JSONValueType.Boolean && old.Boolean == value)
				return;

			data[key] = new JSONValue(value);
			FlagAsDirty();
		}

		/// <summary>
		/// 0 when missing or not a number.
		/// </summary>
		public double GetNumber(string key)
		{
			JSONValue value = GetValue(key);
			if (value == null)
				return 0;
			if (value.Type == JSONValueType.Number)
				return value.Number;
			if (value.Type == JSONValueType.Boolean)
				return value.Boolean ? 1 : 0;
			return 0;
		}

		public void SetNumber(string key, double value)
		{
			JSONValue old = GetValue(key);
			if (old != null && old.Type == JSONValueType.Number && old.Number == value)
				return;

			data[key] = new JSONValue(value);
			FlagAsDirty();
		}

		/// <summary>
		/// An empty string when missing or null; other kinds of values are given as their JSON text.
		/// </summary>
		public string GetString(string key)
		{
			JSONValue value = GetValue(key);
			if (value == null || value.Type == JSONValueType.Null)
				return string.Empty;
			if (value.Type == JSONValueType.String)
				return value.Str;
			return value.ToString();
		}

		public void SetString(string key, string value)
		{
			JSONValue old = GetValue(key);
			if (old != null)
			{
				if (value == null && old.Type == JSONValueType.Null)
					return;
				if (value != null && old.Type == JSONValueType.String && old.Str == value)
					return;
			}

			data[key] = value == null ? new JSONValue(JSONValueType.Null) : new JSONValue(value);
			FlagAsDirty();
		}

		/// <summary>
		/// The stored object itself, so changes to it change the state (call FlagAsDirty); null when
		/// missing.
		/// </summary>
		public JSONObject GetObject(string key)
		{
			JSONValue value = GetValue(key);
			return value != null && value.Type == JSONValueType.Object ? value.Obj : null;
		}

		public void SetObject(string key, JSONObject value)
		{
			data[key] = value;
			FlagAsDirty();
		}
		#endregion

		#region Arrays
		private JSONArray GetArray(string key)
		{
			JSONValue value = GetValue(key);
			return value != null && value.Type == JSONValueType.Array ? value.Array : null;
		}

		private JSONArray GetOrCreateArray(string key)
		{
			JSONArray array = GetArray(key);
			if (array == null)
			{
				array = new JSONArray();
				data[key] = array;
			}
			return array;
		}

		public void SetArray(string key, JSONArray value)
		{
			data[key] = value;
			FlagAsDirty();
		}

		/// <summary>
		/// The values of the array, or nothing when the key is missing.
		/// </summary>
		public IEnumerable<JSONValue> GetArrayEnumerable(string key)
		{
			JSONArray array = GetArray(key);
			return array != null ? (IEnumerable<JSONValue>)array : Enumerable.Empty<JSONValue>();
		}

		public int GetArrayLength(string key)
		{
			JSONArray array = GetArray(key);
			return array != null ? array.Length : 0;
		}

		public JSONValue GetArrayValue(string key, int index)
		{
			return GetArray(key)[index];
		}

		/// <summary>
		/// The numbers of the array as ints; empty when the key is missing.
		/// </summary>
		public int[] GetIntArray(string key)
		{
			return GetArrayEnumerable(key).Select(v => (int)v.Number).ToArray();
		}

		public bool HasArrayValue(string key, JSONValue value)
		{
			return GetArrayEnumerable(key).Any(v => SameValue(v, value));
		}

		public void AddArrayValue(string key, JSONValue value)
		{
			GetOrCreateArray(key).Add(value);
			FlagAsDirty();
		}

		public void SetArrayValue(string key, int index, JSONValue value)
		{
			GetArray(key)[index] = value;
			FlagAsDirty();
		}

		/// <summary>
		/// Removes the element at index; later elements move down one place.
		/// </summary>
		public void RemoveArrayValue(string key, int index)
		{
			GetArray(key).Remove(index);
			FlagAsDirty();
		}

		/// <summary>
		/// Removes the first element equal to value; nothing happens when there is none.
		/// </summary>
		public void RemoveArrayValue(string key, JSONValue value)
		{
			JSONArray array = GetArray(key);
			if (array == null)
				return;

			for (int i = 0; i < array.Length; i++)
			{
				if (SameValue(array[i], value))
				{
					array.Remove(i);
					FlagAsDirty();
					return;
				}
			}
		}

		/// <summary>
		/// The index of the object in the array under key whose "id" is id, or -1.
		/// </summary>
		protected int IndexOfEntry(string key, string id)
		{
			int length = GetArrayLength(key);
			for (int i = 0; i < length; i++)
			{
				if (GetArrayValue(key, i).Obj.GetString("id") == id)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Removes the object in the array under key whose "id" is id, if there is one.
		/// </summary>
		protected void RemoveEntry(string key, string id)
		{
			int at = IndexOfEntry(key, id);
			if (at >= 0)
			{
				RemoveArrayValue(key, at);
			}
		}

		public void ClearArray(string key)
		{
			if (GetArrayLength(key) == 0 && HasValue(key))
				return;

			data[key] = new JSONArray();
			FlagAsDirty();
		}

		private static bool SameValue(JSONValue a, JSONValue b)
		{
			if (a == null || b == null)
				return a == b;
			if (a.Type != b.Type)
				return false;

			switch (a.Type)
			{
				case JSONValueType.Number: return a.Number == b.Number;
				case JSONValueType.String: return a.Str == b.Str;
				case JSONValueType.Boolean: return a.Boolean == b.Boolean;
				case JSONValueType.Null: return true;
				default: return a.ToString() == b.ToString();
			}
		}
		#endregion
	}
}
