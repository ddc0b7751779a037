/*
 * After the base item handling, re-initializes the stonefish only if a scene object with the
 * loader's out-of-the-way spawn name exists; otherwise it logs an error and stays put.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Stonefish_CanBeMoved : DefaultStoryBehaviour
{
	protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
	{
		base.AfterItemPickedActions(ssr, ipp);
		GameObject posiblyOutOfTheWay = GameObject.Find(SBA_Stonefish_CanBeMoved_Loader.outOfTheWaySpawn);
		if (posiblyOutOfTheWay != null)
		{
			Actor.ForceInitialize();
		}
		else
		{
			Debug.LogError(@"SBA_Stonefish_CanBeMoved demands that a spawn named StoneFishOutOfTheWaySpawn exits in AquarieAbyss. This is not the case");
		}
	}
}
