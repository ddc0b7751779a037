/// <summary>
/// Blue stage of the boat-painting cycle: accepts the blue bucket and plays the blue dialogs. Once
/// the boat's colour reads blue, it names the red-boat request loader as next.
/// </summary>
public class SBV_ShipHamster_WaitingForBlueBoat_Loader : SBV_ShipHamster_WaitingForBoat_Loader
{
	protected override string NextStoryStateLoader { get { return "SBV_ShipHamster_WantsRedBoat_Loader"; } }
	protected override string behaviour { get { return "SBV_ShipHamster_WaitingForBlueBoat"; } }
	protected override string color { get { return "blue"; } }
	protected override Lornevel.Story.ActorId bucket { get { return Lornevel.Story.ActorId.BucketBlue; } }
	protected override string onClickDialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieBlauw; } }
	protected override string onItemDialog { get { return DialogNames.VA2_SchipHamsterUseIconBlauwDone; } }
}
