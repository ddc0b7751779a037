/*
 * This is Speurneus's last state: the macarena dancing spawn on the cosmic mountain beach with no
 * behaviour, using one-liner group 1, and it never reports ready.
 */
using UnityEngine;

public class SBA_Speurneus_BeachParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SpeurneusBeachDancingMacarenaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = 1;
    }
}
