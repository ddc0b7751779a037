/*
 * This is Sibold's last state: a dancing spawn on the cosmic mountain beach, with the behaviour
 * set by name to "SB_NoOnelinersBehaviour" rather than cleared, and it never reports ready.
 */
using UnityEngine;

public class SBA_Sibold_BeachParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SiboldBeachDanceSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
