/*
 * Turns the crashed ship cockpit into a clickable goal. Init highlights it and switches the
 * sibling CrashedShipBehaviour to Zola's searching state. A click turns both off, spawns particles
 * and broadcasts CockpitClicked to listeners.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_CrashedShipCockpit_StartAct1 : StoryBehaviour
{
    public static readonly string CockpitClicked = "The crashed ship cockpit has been clicked";

    CrashedShipBehaviour _crashedShipBehaviour;

    protected override void DoInit()
    {
        Actor.Highlighted = true;
        _crashedShipBehaviour = GetComponent<CrashedShipBehaviour>();
        _crashedShipBehaviour.SetZolaSearchingState(true);
    }

    protected override void OnClickInRange()
    {
        Actor.Highlighted = false;
        _crashedShipBehaviour.SetZolaSearchingState(false);
        _crashedShipBehaviour.SpawnParticles();
        Messenger.Broadcast(CockpitClicked);
    }
}
