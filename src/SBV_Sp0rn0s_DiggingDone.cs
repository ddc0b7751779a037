/*
 * On init, stops Sp0rn0s digging and snaps this object onto the position and rotation of the
 * object named by the actor's spawn point.
 */
using UnityEngine;

public class SBV_Sp0rn0s_DiggingDone : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        base.DoInit();
        GetComponent<Sp0rn0s>().StopDigging();

        Transform spawnPoint = GameObject.Find(Actor.State.SpawnPoint).transform;
        transform.position = spawnPoint.position;
        transform.rotation = spawnPoint.rotation;
    }
}
