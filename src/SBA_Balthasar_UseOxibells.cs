/*
 * After an item is used on the actor, re-initialises it so the new state is applied at once.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Balthasar_UseOxibells : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        Actor.ForceInitialize();
    }
}
