using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// The stored stock of one shop (game object type "shop", its id is the ShopId): "actors" holds one
/// {"id":"&lt;actor state id&gt;","canbuymultiple":bool} per actor for sale.
/// </summary>
public class ShopState : StoryState
{
	private static readonly string actorsKey = "actors";

	public ShopState(JSONObject state, JSONObject data) : base(state, data)
	{
	}

	public IEnumerable<string> GetIds()
	{
		return GetArrayEnumerable(actorsKey).Select(v => v.Obj.GetString("id")).ToArray();
	}

	public bool ContainsActor(string actorId)
	{
		return IndexOf(actorId) >= 0;
	}

	/// <summary>
	/// False for actors that are not for sale here.
	/// </summary>
	public bool CanBuyMultiple(string actorId)
	{
		int at = IndexOf(actorId);
		return at >= 0 && GetArrayValue(actorsKey, at).Obj.GetBoolean("canbuymultiple");
	}

	public void Add(string actorId, bool canBuyMultiple)
	{
		if (ContainsActor(actorId))
			return;

		AddArrayValue(actorsKey, new JSONObject
		{
			{"id", actorId},
			{"canbuymultiple", canBuyMultiple}
		});
	}

	public void Remove(string actorId)
	{
		RemoveEntry(actorsKey, actorId);
	}

	private int IndexOf(string actorId)
	{
		return IndexOfEntry(actorsKey, actorId);
	}
}
