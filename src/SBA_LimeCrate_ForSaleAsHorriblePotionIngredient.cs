/// <summary>
/// Reuses the crate purchase flow, buying at node 6 of the lime-selling dialog.
/// </summary>
public class SBA_LimeCrate_ForSaleAsHorriblePotionIngredient : SBA_NormanCrate_ForSaleAsHorriblePotionIngredient
{
	protected override string OnClickDialog { get { return "A_A3_NormanSellsLimes"; } }
	protected override int PurchaseDialogNode { get { return 6; } }
}
