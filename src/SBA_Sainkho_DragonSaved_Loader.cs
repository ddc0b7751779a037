/*
 * This is Sainkho's last state: the ice-bank drumming spawn in the ice world with no behaviour,
 * and it never reports ready.
 */
using UnityEngine;

public class SBA_Sainkho_DragonSaved_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SainkhoIceBankDrummingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
