/// <summary>
/// Green boat wait: supplies the green mission dialog and colour.
/// </summary>
public class SBV_ShipHamster_WaitingForGreenBoat : SBV_ShipHamster_WaitingForBoat
{
	protected override string dialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieGroen; } }
	protected override string color { get { return "green"; } }
}
