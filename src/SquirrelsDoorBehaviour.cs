/*
 * Chooses which trigger name the door's AnimTrigger fires on click, depending on whether the door
 * may open.
 */
using UnityEngine;

public class SquirrelsDoorBehaviour : MonoBehaviour
{
	public string doorCanBeOpened;
	public string doorCannotBeOpened;
	public AnimTrigger doorAnimTrigger;

	public void SetDoorToBeOpenable (bool openable)
	{
		
		if (openable)
			doorAnimTrigger.onClickTrigger = doorCanBeOpened;
		else
			doorAnimTrigger.onClickTrigger = doorCannotBeOpened;
	}
}
