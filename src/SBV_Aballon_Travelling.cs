/*
 * Flies the player between the tower exterior and the volcano when either travel dialog ends on an
 * accepting node. From the tower exterior the player goes to the volcano; from any other scene the
 * player goes back to the tower exterior.
 */
using Lornevel;
using Lornevel.Story;
using System.Linq;

public class SBV_Aballon_Travelling : DefaultStoryBehaviour
{
    /// <summary>
    /// Dialog node ids that count as accepting the trip. The node check is independent of the
    /// dialog check, so node 2 or node 7 of either travel dialog triggers the flight.
    /// </summary>
    private int[] acceptNodes = { 2, 7 };
    private string[] travelDialogs = { DialogNames.VA4_AballonAankomstEnPendelen, DialogNames.VA4_AballonPendelenInDeVulkaan };
    private string volcanoSpawn = "OutKwatTowerExteriorVolcano";
    private string kwatTowerExteriorSpawn = "AfterAballonSpawn";

    #region Protected methods

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        if (travelDialogs.Contains(args.dialog) && acceptNodes.Contains(args.node))
        {
            Actions.PressedButtonAction("FlyingWithAballon");

            var currentScene = MonoSingleton<GameController>.Instance.CurrentScene;
            if (currentScene == GlobalNames.VernieKwatTowerExterior)
            {
                MonoSingleton<GameController>.Instance.LoadScene(GlobalNames.VernieVolcano, volcanoSpawn);                
            }
            else
            {
                MonoSingleton<GameController>.Instance.LoadScene(GlobalNames.VernieKwatTowerExterior, kwatTowerExteriorSpawn);                
            }
        }
    }
    #endregion


}
