/*
 * This is Selma's last state: the ice-bank drumming spawn in the ice world, with the behaviour
 * cleared and IsReadyForNextBehaviour fixed at false.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Selma_RiverPure_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SelmaIceBankDrummingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
