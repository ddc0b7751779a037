/*
 * Starts the monocle charging dialog when the inherited charger logic calls OnCharged.
 */
using Lornevel.Story;

public class MonocleChargeElectronicsModule : ElectronicsCharger
{
    protected override void OnCharged()
    {
        GameController.Story.StartDialog(DialogNames.DA1M1_3_1_1_OpladenMonocle);
    }
}
