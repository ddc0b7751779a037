/// <summary>
/// Red stage of the boat-painting cycle: accepts the red bucket and plays the red dialogs. Once the
/// boat reads red, it names the green-boat request loader as next.
/// </summary>
public class SBV_ShipHamster_WaitingForRedBoat_Loader : SBV_ShipHamster_WaitingForBoat_Loader
{
	protected override string NextStoryStateLoader { get { return "SBV_ShipHamster_WantsGreenBoat_Loader"; } }
	protected override string behaviour { get { return "SBV_ShipHamster_WaitingForRedBoat"; } }
	protected override string color { get { return "red"; } }
	protected override Lornevel.Story.ActorId bucket { get { return Lornevel.Story.ActorId.BucketRed; } }
	protected override string onClickDialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieRood; } }
	protected override string onItemDialog { get { return DialogNames.VA2_SchipHamsterMissieRoodDone; } }
}
