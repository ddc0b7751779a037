/*
 * On init, it shows the sweater and hides the chocolate spots on the same sweater component, so
 * Micky starts out already dressed and without spots.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_MickyAndKwicky_WearingSweater : StoryBehaviour
{
    protected override void DoInit()
    {
        // Instantly show sweater
        var sweaterBehaviour = GetComponent<SquirrelSweaterBehaviour>();
        sweaterBehaviour.ShowSweater();
        sweaterBehaviour.HideChocolateSpots();
    }
}
