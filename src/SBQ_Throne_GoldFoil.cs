/// <summary>
/// Sets the throne's skin to the gold foil skin on initialisation.
/// </summary>
public class SBQ_Throne_GoldFoil : StoryBehaviour
{
    private static readonly string GoldFoil = "GoldFoil";

    private ThroneBehaviour throne;

    protected override void DoInit()
    {
        throne = GetComponent<ThroneBehaviour>();
        throne.SetSkin(GoldFoil);
    }
}
