/// <summary>
/// Sets the witch kettle to its Unactive state on initialisation.
/// </summary>
public class SBQ_WitchKettle_BeingUsed : StoryBehaviour
{
    private WitchKettle witchKettle;

    protected override void DoInit()
    {
        witchKettle = GetComponent<WitchKettle>();
        witchKettle.SetWitchKettleState(WitchKettle.KettleStates.Unactive);
    }
}
