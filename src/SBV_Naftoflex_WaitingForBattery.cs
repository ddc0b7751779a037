/*
 * On init, calls OpenEngineHood on the Naftoflex component of the same object.
 */
using UnityEngine;

public class SBV_Naftoflex_WaitingForBattery : StoryBehaviour
{
    Naftoflex naftoflex;

    protected override void DoInit()
    {
        naftoflex = GetComponent<Naftoflex>();
        naftoflex.OpenEngineHood();
    }
}
