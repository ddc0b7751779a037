/// <summary>
/// Colour request behaviour tied to the blue mission dialog.
/// </summary>
public class SBV_ShipHamster_WantsBoatColoredBlue : SBV_ShipHamster_WantsBoatColored
{
	protected override string dialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieBlauw; } }
}
