/// <summary>
/// On init, calls EnterBattery on the Naftoflex component of the same object, or does nothing if
/// there is none.
/// </summary>
public class SBV_Naftoflex_ChargedBattery : StoryBehaviour
{
    Naftoflex naftoflex;

    protected override void DoInit()
    {
        naftoflex = GetComponent<Naftoflex>();
        if (naftoflex == null)
        {
            return;
        }
        naftoflex.EnterBattery();
    }
}
