/*
 * Enables the bee's oneliners and may set it running at init; at each waypoint arrival, running is
 * re-rolled with a one-in-two chance.
 */
using UnityEngine.AI;
using UnityEngine;

public class SBB_LazyBee_Idle : StoryBehaviour
{
    protected override void DoInit()
    {
        actorOneliners.enabled = true;
        if (UnityEngine.Random.value > .5f)
        {
            GetComponent<NPCController>().Running = true;
        }
    }

    void ArrivedAtWaypoint()
    {
        GetComponent<NPCController>().Running = UnityEngine.Random.value > .5f;
    }
}
