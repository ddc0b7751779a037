/*
 * Default behaviour that also removes the used item from the backpack, within the given save
 * request.
 */
using System.Collections.Generic;
using UnityEngine;
using Lornevel.Story;

public class SBQ_HapHamster_WantsCocktail : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ssr);
    }
}
