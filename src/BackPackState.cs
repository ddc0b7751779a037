using System.Linq;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// The stored backpack (game object type "backpack", exactly one): "actors" holds one
/// {"id":"&lt;actor state id&gt;","index":slot} per item. Every change is announced with
/// Messages.BackPackChanged (the backpack panel redraws its slots on it).
/// </summary>
public class BackPackState : StoryState
{
	private static readonly string actorsKey = "actors";

	public BackPackState(JSONObject state, JSONObject data) : base(state, data)
	{
	}

	public bool ContainsActor(string actorId)
	{
		return IndexOf(actorId) >= 0;
	}

	/// <summary>
	/// Puts the actor in the slot, or moves it there when it is already in the backpack.
	/// </summary>
	public void Add(string actorId, int index)
	{
		int at = IndexOf(actorId);
		if (at >= 0)
		{
			JSONObject entry = GetArrayValue(actorsKey, at).Obj;
			if ((int)entry.GetNumber("index") == index)
				return;

			entry["index"] = index;
			FlagAsDirty();
			Messenger.Broadcast(Messages.BackPackChanged);
			return;
		}

		AddArrayValue(actorsKey, new JSONObject
		{
			{"id", actorId},
			{"index", index}
		});
		Messenger.Broadcast(Messages.BackPackChanged);
	}

	public void Remove(string actorId)
	{
		if (!ContainsActor(actorId))
			return;

		RemoveEntry(actorsKey, actorId);
		Messenger.Broadcast(Messages.BackPackChanged);
	}

	private int IndexOf(string actorId)
	{
		return IndexOfEntry(actorsKey, actorId);
	}
}
