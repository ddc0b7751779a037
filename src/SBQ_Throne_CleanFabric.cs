/// <summary>
/// Sets the throne's skin to the fabric skin on initialisation.
/// </summary>
public class SBQ_Throne_CleanFabric : StoryBehaviour
{
    private static readonly string CleanFabric = "Fabric";

    private ThroneBehaviour throne;

    protected override void DoInit()
    {
        throne = GetComponent<ThroneBehaviour>();
        throne.SetSkin(CleanFabric);
    }
}
