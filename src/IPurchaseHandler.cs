using Lornevel.Story;

/// <summary>
/// The handler reports the purchase result through the callback.
/// </summary>
public interface IPurchaseHandler
{
  void BuyItem(Actor actor, System.Action<bool> resultHander);
}
