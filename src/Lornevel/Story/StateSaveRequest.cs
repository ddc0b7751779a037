using System;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Story
{
	/// <summary>
	/// Collects changed story states and quests and saves them in one call:
	/// PUT child/states with {"states":[{"object":n,"id":"...","version":n,"data":{...}}, ...],
	/// "quests":[{"qid":n,"completed_conditions":"a,b","adjusted_conditions":"x"}, ...]}.
	/// Only states that are dirty (and may be saved) are sent; a request with nothing to send sends
	/// nothing and succeeds at once. The states stay dirty until the server has stored them.
	/// </summary>
	public class StateSaveRequest
	{
		private static readonly string SavePath = "child/states";

		private readonly List<StoryState> states = new List<StoryState>();
		private readonly List<Quest> quests = new List<Quest>();
		private readonly List<Action<StateSaveRequest>> callbacks = new List<Action<StateSaveRequest>>();
		private int runningSaves;
		private bool finished;

		public StateSaveRequest()
		{
		}

		public StateSaveRequest(StoryState state) : this(state, true)
		{
		}

		public StateSaveRequest(StoryState state, bool flagAsDirty)
		{
			Add(state, flagAsDirty);
		}

		/// <summary>
		/// True when the last save of this request reached the server (or there was nothing to save).
		/// </summary>
		public bool SavedSuccesfull { get; private set; }

		/// <summary>
		/// Saves one state at once, changed or not.
		/// </summary>
		public static void SaveState(StoryState state)
		{
			new StateSaveRequest(state).Execute();
		}

		/// <summary>
		/// Adds the state and flags it dirty, so it is saved even when nothing was set on it.
		/// </summary>
		public void Add(StoryState state)
		{
			Add(state, true);
		}

		/// <summary>
		/// Adds the state; with flagAsDirty false it is only saved when it has changes.
		/// </summary>
		public void Add(StoryState state, bool flagAsDirty)
		{
			if (state == null)
				return;

			if (flagAsDirty)
				state.FlagAsDirty();

			if (!states.Contains(state))
				states.Add(state);
		}

		public void Add(Quest quest)
		{
			if (quest != null && !quests.Contains(quest))
				quests.Add(quest);
		}

		/// <summary>
		/// The callback runs when the save finished; on a request that already finished it runs at
		/// once.
		/// </summary>
		public void AddCallback(Action<StateSaveRequest> callback)
		{
			if (callback == null)
				return;

			if (finished && runningSaves == 0)
				callback(this);
			else
				callbacks.Add(callback);
		}

		public void Execute()
		{
			Execute(null);
		}

		public void Execute(Action<StateSaveRequest> callback)
		{
			if (callback != null)
				callbacks.Add(callback);

			StoryState[] toSave = states.Where(s => s.ShouldBeSaved && s.IsDirty).ToArray();
			Quest[] questsToSave = quests.ToArray();
			quests.Clear();

			if (toSave.Length == 0 && questsToSave.Length == 0)
			{
				Finish(true);
				return;
			}

			int[] changeCounts = toSave.Select(s => s.ChangeCount).ToArray();

			JSONArray stateRecords = new JSONArray();
			foreach (StoryState state in toSave)
				stateRecords.Add(state.ToSaveRecord());

			JSONArray questRecords = new JSONArray();
			foreach (Quest quest in questsToSave)
				quest.AddToSaveQueue(questRecords);

			JSONObject body = new JSONObject
			{
				{"states", stateRecords},
				{"quests", questRecords}
			};

			runningSaves++;
			MonoSingleton<ProfileMan>.Instance.PutData(SavePath, body.ToString(), (ProfileRequestData data) =>
			{
				runningSaves--;
				bool saved = data.Error == ProfileErrors.None;
				if (saved)
				{
					for (int i = 0; i < toSave.Length; i++)
						toSave[i].MarkSaved(changeCounts[i]);
				}
				else
				{
					// The quests go back into the request, so executing it again retries them.
					foreach (Quest quest in questsToSave)
						Add(quest);
					Debug.LogError(string.Format("Saving {0} states and {1} quests failed: {2}", toSave.Length, questsToSave.Length, data.Error));
				}
				Finish(saved);
			});
		}

		private void Finish(bool saved)
		{
			SavedSuccesfull = saved;
			finished = true;
			if (runningSaves > 0)
				return;

			Action<StateSaveRequest>[] toCall = callbacks.ToArray();
			callbacks.Clear();
			foreach (Action<StateSaveRequest> callback in toCall)
				callback(this);
		}
	}
}
