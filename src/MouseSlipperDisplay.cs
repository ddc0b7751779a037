using Lornevel.Story;

public class MouseSlipperDisplay : ActorDisplay
{
    public override IPurchaseHandler PurchaseHandler
    {
        get
        {
            // Esmeralda's shop is checked first; only when it lacks this actor does the actor's current
            // behaviour act as the seller.
            Shop exception = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);
            if (exception.ContainsActor(Actor.Id))
            {
                return exception;
            }

            return Actor.CurrentBehaviour as SaleMouseShoes;
        }
    }
}
