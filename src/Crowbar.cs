/*
 * Destroys the crowbar unless the MonocleNeedsHelp dialog is finished; collectible setup runs
 * either way.
 */
using UnityEngine;

/// <sizecoefficient>0.04</sizecoefficient>
public class Crowbar : CollectibleItem
{
    protected override void DoInit()
    {
        if (GameController.Story.DialogMan.IsDialogFinished("MonocleNeedsHelp") == false)
            Destroy(gameObject);
        base.DoInit();
    }
}
