/*
 * A door trigger that also reports a pressed-button action named "usedvortexgenerator" each time
 * it fires.
 */
using UnityEngine;
using Lornevel;

public class DoorTriggerVortexGenerator : DoorTrigger {

	protected override void DoorGotTriggered () {
		Actions.PressedButtonAction("usedvortexgenerator");
	}

}
