/*
 * Builds the base display widget, then activates each descendant named after an id in the actor's
 * "foundids" state array.
 */
using UnityEngine;

public class MPDisplayObject : ActorDisplay {

	public override WidgetDisplay CreateInstance ()
	{
		WidgetDisplay ret = base.CreateInstance ();
		int[] foundIds = Actor.State.GetIntArray ("foundids");
		foreach (int id in foundIds) {
			// For example, id 3 activates the descendant named "3", searched at any depth.
			ret.transform.FindChildRecursively (id.ToString()).gameObject.SetActive(true);
		}
		return ret;
	}
}
