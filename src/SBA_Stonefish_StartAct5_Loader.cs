/*
 * Places the stonefish at an idle spawn in the Cave of Hydira scene with no behaviour, and it
 * never reports ready.
 */
using UnityEngine;

public class SBA_Stonefish_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
        Actor.State.SpawnPoint = "StoneFishOutofthewayIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
