/*
 * This is Sikki's last state: the singing spawn in the ice-sculpture cave of the ice world, with
 * the behaviour cleared, and it never reports ready.
 */
using UnityEngine;

public class SBA_Sikki_RiverPure_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SikkiIceSculptureCaveSingingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
