/*
 * Places Schildersezel at the beach idle spawn in the cosmic mountain scene with no behaviour. It
 * is never ready, and no next loader is named.
 */
using UnityEngine;

public class SBA_Schildersezel_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SchildersezelBeachIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
