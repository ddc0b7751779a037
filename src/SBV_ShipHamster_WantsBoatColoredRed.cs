/// <summary>
/// Colour request behaviour tied to the red mission dialog.
/// </summary>
public class SBV_ShipHamster_WantsBoatColoredRed : SBV_ShipHamster_WantsBoatColored
{
	protected override string dialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieRood; } }
}
