/*
 * Places the sea cow at the bar idle spawn in Port Aquas with no behaviour, and it never reports
 * ready for another loader.
 */
using UnityEngine;

public class SBA_SeaCow_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SeaCowBarIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
