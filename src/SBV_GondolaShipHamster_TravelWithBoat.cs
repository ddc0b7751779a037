/// <summary>
/// Bepaalt het gedrag van de gondola met de schip hamster in het Vermiljoen dorp.
/// </summary>
public class SBV_GondolaShipHamster_TravelWithBoat : DefaultStoryBehaviour
{
    /// <summary>
    /// Spawn point used in the swamp when arriving from the lava village.
    /// </summary>
    private readonly string OutLavaVillageSwampName = "OutLavaVillageSwamp";
    /// <summary>
    /// Spawn point used in the lava village when arriving from the swamp.
    /// </summary>
    private readonly string OutSwampLavaVillageName = "OutSwampLavaVillage";

    /// <summary>
    /// Node numbers of the VA2_GondolaSchipHamsterReizen dialog that this behaviour reacts to.
    /// </summary>
    private readonly int AgreeNode = 3;
    private readonly int DeniedNode = 4;

    #region StoryBehaviour implementation

    protected override void AfterDialogActions(Lornevel.Story.DialogMessageArgs args)
    {
        if(args.dialog != DialogNames.VA2_GondolaSchipHamsterReizen)
            return;

        if(args.node == DeniedNode)
            return;

        // Only the agree node leads on to a scene change; any other node ends the handling.
        if(args.node != AgreeNode)
            return;
        
        string destinationScene; string destinationSpawnPoint;
        // From the lava village the trip goes to the swamp; from any other scene it goes to the
        // lava village.
        if(GameController.Instance.CurrentScene == GlobalNames.VernieLavaVillage)
        {
            destinationScene      = GlobalNames.VernieSwamp;
            destinationSpawnPoint = OutLavaVillageSwampName;
        }
        else
        {
            destinationScene      = GlobalNames.VernieLavaVillage;
            destinationSpawnPoint = OutSwampLavaVillageName;
        }
        GameController.Instance.LoadScene(destinationScene, destinationSpawnPoint);
    }

    #endregion
}
