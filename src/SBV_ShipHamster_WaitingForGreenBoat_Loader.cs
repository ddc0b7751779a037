/// <summary>
/// Green stage of the boat-painting cycle: accepts the green bucket and plays the green dialogs. It
/// is the only stage that completes the paint quest, and it leads back to the blue request.
/// </summary>
public class SBV_ShipHamster_WaitingForGreenBoat_Loader : SBV_ShipHamster_WaitingForBoat_Loader
{
	protected override string NextStoryStateLoader { get { return "SBV_ShipHamster_WantsBlueBoat_Loader"; } }
	protected override string behaviour { get { return "SBV_ShipHamster_WaitingForGreenBoat"; } }
	protected override bool completesQuest { get { return true; } }
	protected override string color { get { return "green"; } }
	protected override Lornevel.Story.ActorId bucket { get { return Lornevel.Story.ActorId.BucketGreen; } }
	protected override string onClickDialog { get { return DialogNames.VA2_SchipHamsterGeeftMissieGroen; } }
	protected override string onItemDialog { get { return DialogNames.VA2_SchipHamsterMissieGroenDone; } }
}
