/// <summary>
/// Reuses the Norman crate sale behaviour with the raspberry sale dialog and purchase dialog node
/// 6.
/// </summary>
public class SBA_RaspberryCrate_ForSaleAsHorriblePotionIngredient : SBA_NormanCrate_ForSaleAsHorriblePotionIngredient
{
    protected override string OnClickDialog
    {
        get { return "A_A3_NormanSellsRaspberries"; }
    }

    protected override int PurchaseDialogNode
    {
        get { return 6; }
    }
}
