/*
 * Puts the traced capsule's GameObject on the Interactive layer at init.
 */
using UnityEngine;

public class SBP_TimeTravelCapsule_WasTraced : StoryBehaviour
{
	protected override void DoInit()
	{
		gameObject.layer = LayerMask.NameToLayer("Interactive");
	}
}
