/// <summary>
/// Puts the witch house into its Melted state on initialisation.
/// </summary>
public class SBQ_WitchHouse_Melted : StoryBehaviour
{
    private WitchHouse witchHouse;

    protected override void DoInit()
    {
        witchHouse = GetComponent<WitchHouse>();
        witchHouse.SetState(WitchHouse.HouseStates.Melted);
    }
}
