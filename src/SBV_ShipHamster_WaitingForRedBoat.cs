/// <summary>
/// Red boat wait: supplies the red mission dialog and colour.
/// </summary>
public class SBV_ShipHamster_WaitingForRedBoat : SBV_ShipHamster_WaitingForBoat
{
	protected override string dialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieRood; } }
	protected override string color { get { return "red"; } }
}
