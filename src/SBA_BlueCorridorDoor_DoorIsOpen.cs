/*
 * Sets the blue corridor door to open as soon as this behaviour initializes.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BlueCorridorDoor_DoorIsOpen : StoryBehaviour
{
	protected override void DoInit()
	{
		GetComponent<BlueCorridorDoorBehaviour>().SetDoorOpen();
	}
}
