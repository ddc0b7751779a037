/// <summary>
/// Red colour request: uses the red mission dialog and behaviour, then leads to the red boat wait.
/// </summary>
public class SBV_ShipHamster_WantsRedBoat_Loader : SBV_ShipHamster_WantsBoat_Loader
{
	protected override string NextStoryStateLoader { get { return "SBV_ShipHamster_WaitingForRedBoat_Loader"; } }
	protected override string behaviour { get { return "SBV_ShipHamster_WantsBoatColoredRed"; } }
	protected override string onClickDialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieRood; } }
}
