/*
 * Keeps the character idling in the arcade with preloaded oneliners. A coroutine periodically
 * makes him operate the arcade handle as an NPC, at random intervals.
 */
using System.Collections;
using UnityEngine;

public class SBD_Sp0rn0s_PlayingInArcadia : StoryBehaviour
{
    private string idleAnimName = "Idle";
    private string arcadiaHendelName = "Arcadia_Hendel";

    private GameObject arcadiaHendel;

    private float minWaitForSeconds = 10f;
    private float maxWaitForSeconds = 30f;

    protected override bool PreLoadOneliners { get { return true; } }

    protected override void DoInit()
    {
        actorOneliners.enabled = true;

        GetComponent<Animator>().SetTrigger(idleAnimName);

        arcadiaHendel = GameObject.Find(arcadiaHendelName);
        StartCoroutine(LetSp0rn0sPlay());
    }

    private IEnumerator LetSp0rn0sPlay()
    {
        while (true)
        {
            // The loop runs as long as the handle exists. If it was not found at init or has been
            // destroyed, the coroutine stops instead of throwing.
            if (arcadiaHendel != null)
            {
                // Random.Range with floats returns a value from 10 to 30 inclusive, so each pull
                // waits between ten and thirty seconds.
                yield return new WaitForSeconds(Random.Range(minWaitForSeconds, maxWaitForSeconds));
                arcadiaHendel.GetComponent<ArcadiaHendelBehaviour>().OnInteractionNPC();
            }
            else
            {
                yield break;
            }
        }
    }
}
