/// <summary>
/// Puts the witch house into its Normal state on initialisation.
/// </summary>
public class SBQ_WitchHouse_Normal : StoryBehaviour
{
    private WitchHouse witchHouse;

    protected override void DoInit()
    {
        witchHouse = GetComponent<WitchHouse>();
        witchHouse.SetState(WitchHouse.HouseStates.Normal);
    }
}
