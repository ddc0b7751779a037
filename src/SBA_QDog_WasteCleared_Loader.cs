/*
 * This is QDog's last state: idle at Port Aquas with the behaviour cleared, and
 * IsReadyForNextBehaviour fixed at false.
 */
using UnityEngine;

public class SBA_QDog_WasteCleared_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "QDogPortAquasIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
