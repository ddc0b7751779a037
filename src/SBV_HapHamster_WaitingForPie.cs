/*
 * Removes the picked item from the backpack on the same save request as the other item actions.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBV_HapHamster_WaitingForPie : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ssr);
    }
}
