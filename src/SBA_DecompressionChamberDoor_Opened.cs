/*
 * Shows the opened door by setting a fixed 96-degree yaw on init.
 */
using UnityEngine;

public class SBA_DecompressionChamberDoor_Opened : StoryBehaviour
{
	public SBA_DecompressionChamberDoor_Opened ()
	{
	}

	override protected void DoInit ()
	{
		transform.rotation = Quaternion.Euler (0f, 96f, 0f);
	}
}
