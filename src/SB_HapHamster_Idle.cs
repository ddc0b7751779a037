/*
 * Cooking idle for the hap hamster: DoInit triggers the cooking animation and moves the actor to
 * the cooking spawn by rotation and position. It then enables and refreshes its one-liners, with
 * PreLoadOneliners set to true.
 */
using UnityEngine;

public class SB_HapHamster_Idle : StoryBehaviour
{
    public static readonly string CookingSpawn = "HapHamsterCookingSpawn";

    protected override bool PreLoadOneliners => true;

    protected override void DoInit()
    {
        animator.SetTrigger("IdleCooking");

        GameObject spawnPoint = GameObject.Find(CookingSpawn);
        transform.rotation = spawnPoint.transform.rotation;
        transform.position = spawnPoint.transform.position;

        actorOneliners.enabled = true;
        actorOneliners.Refresh();
    }
}
