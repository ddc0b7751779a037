/*
 * Forces the actor to re-initialize right after the player uses an item on it.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Balthasar_WaitingForSecondPortionOxibells : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		Actor.ForceInitialize();
	}
}
