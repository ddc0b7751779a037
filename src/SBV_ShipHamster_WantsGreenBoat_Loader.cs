/// <summary>
/// Green colour request: uses the green mission dialog and behaviour, then leads to the green boat
/// wait.
/// </summary>
public class SBV_ShipHamster_WantsGreenBoat_Loader : SBV_ShipHamster_WantsBoat_Loader
{
	protected override string NextStoryStateLoader { get { return "SBV_ShipHamster_WaitingForGreenBoat_Loader"; } }
	protected override string behaviour { get { return "SBV_ShipHamster_WantsBoatColoredGreen"; } }
	protected override string onClickDialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieGroen; } }
}
