/*
 * Lets the blue corridor door be opened once. It starts with a custom highlight, and the first
 * in-range click clears the highlight and opens it.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BlueCorridorDoor_CanBeOpened : StoryBehaviour
{
	private BlueCorridorDoorBehaviour blueCorridorDoorBehaviour;
    private bool _open = false;

	protected override void DoInit()
	{
		blueCorridorDoorBehaviour = GetComponent<BlueCorridorDoorBehaviour>();
		blueCorridorDoorBehaviour.SetCustomHighlight(true);

	}

    protected override void OnClickInRange()
    {
        // The _open flag turns every later click into a no-op.
        if (!_open)
        {
            _open = true;
            blueCorridorDoorBehaviour.SetCustomHighlight(false);
            blueCorridorDoorBehaviour.OpenDoor();
        }
    }
}
