/// <summary>
/// On init, looks up the WitchKettle on this object and switches it to the Empty kettle state.
/// </summary>
public class SBQ_WitchKettle_Empty : StoryBehaviour
{
	private WitchKettle witchKettle;

	protected override void DoInit()
	{
		this.witchKettle = base.GetComponent<WitchKettle>();
		this.witchKettle.SetWitchKettleState(WitchKettle.KettleStates.Empty);
	}
}
