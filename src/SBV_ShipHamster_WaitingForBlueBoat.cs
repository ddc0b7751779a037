/// <summary>
/// Blue boat wait: supplies the blue mission dialog and colour.
/// </summary>
public class SBV_ShipHamster_WaitingForBlueBoat : SBV_ShipHamster_WaitingForBoat
{
	protected override string dialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieBlauw; } }
	protected override string color { get { return "blue"; } }
}
