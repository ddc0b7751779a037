/*
 * Clicking this object tells the assigned KeyRoomPlatformController to go down.
 */
using UnityEngine;

public class PlatformTrigger : MonoBehaviour 
{
	public KeyRoomPlatformController controller;

	void OnClick()
	{
		controller.GoDown();
	}
}
