/*
 * Shows the switch in its on state as soon as the behaviour initializes.
 */
using Lornevel;
using UnityEngine;

public class SBA_VolcanoSwitch_TurnedOn : StoryBehaviour
{
    protected override void DoInit()
    {
        GetComponent<VolcanoSwitchBehaviour>().TurnOn();
    }
}
