using Lornevel.Story;

/// <summary>
/// Shops whose items stand pinned in the world; the number is the shop's game object id in the story state
/// (PinnedItems is Esmeralda's wagon).
/// </summary>
public enum ShopID
{
    PinnedItems = (int)ShopId.Esmeralda
}
