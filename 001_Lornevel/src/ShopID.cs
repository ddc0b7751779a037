/// <summary>
/// Shops that are not tied to a seller; the number is the shop's game object id in the story state.
/// </summary>
public enum ShopID
{
    PinnedItems
}
