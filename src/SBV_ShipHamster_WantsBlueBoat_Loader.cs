/// <summary>
/// Blue colour request: uses the blue mission dialog and behaviour, then leads to the blue boat
/// wait.
/// </summary>
public class SBV_ShipHamster_WantsBlueBoat_Loader : SBV_ShipHamster_WantsBoat_Loader
{
	protected override string NextStoryStateLoader { get { return "SBV_ShipHamster_WaitingForBlueBoat_Loader"; } }
	protected override string behaviour { get { return "SBV_ShipHamster_WantsBoatColoredBlue"; } }
	protected override string onClickDialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieBlauw; } }
}
