using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Keeps Shop objects by integer shop id, each built from a JSON state/data pair. Lookups give null
/// when nothing matches, and GetShopWithActorId returns the first shop it finds that lists the
/// actor.
/// </summary>
public class ShopManager
{

	private readonly Dictionary<int, Shop> shops = new Dictionary<int, Shop>();

	public Shop GetShop(ShopId id)
	{
		return GetShop((int)id);
	}

	public Shop GetShop(int id)
	{
		return shops.ContainsKey(id) ? shops[id] : null;
	}

	public Shop GetShopWithActorId(string actorId) 
	{
		// Dictionary iteration order is not defined, so if an actor is listed in several shops,
		// which one is returned is unspecified.
		foreach (KeyValuePair<int, Shop> shopInfo in shops)
		{
			if (shopInfo.Value.ContainsActor(actorId))
				return shopInfo.Value;
		}

		return null;
			
	}

	public void AddShop(JSONObject state, JSONObject data) 
	{
		var shopState = new ShopState(state, data);
		var shop = new Shop(shopState);

		// Dictionary.Add throws when two shops have the same ObjectId.
		shops.Add(shopState.ObjectId, shop);
	}
}
