/*
 * Places the snow monkey Sakura at the igloo idle spawn on the cosmic mountain with no behaviour,
 * and it never reports ready.
 */
using UnityEngine;

public class SBA_SnowMonkeySakura_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SakuraIglooIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
