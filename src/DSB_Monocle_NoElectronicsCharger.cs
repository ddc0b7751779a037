/// <summary>
/// Turns the sibling ElectronicsCharger off when this behaviour initialises and turns it back on
/// when the behaviour is destroyed.
/// </summary>
public class DSB_Monocle_NoElectronicsCharger : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        GetComponent<ElectronicsCharger>().enabled = false;
        base.DoInit();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        GetComponent<ElectronicsCharger>().enabled = true;
    }
}
