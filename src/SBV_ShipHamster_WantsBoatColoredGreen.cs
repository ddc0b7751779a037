/// <summary>
/// Colour request behaviour tied to the green mission dialog.
/// </summary>
public class SBV_ShipHamster_WantsBoatColoredGreen : SBV_ShipHamster_WantsBoatColored
{
	protected override string dialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieGroen; } }
}
