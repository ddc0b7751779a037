/*
 * Moves the actor onto the scene object named in Actor.State.SpawnPoint, fires the SitThrone
 * trigger and switches to the big crown. An object with that name must exist, or reading its
 * transform throws.
 */
using UnityEngine;

public class SBQ_PrinsesLiesje_SittingOnThrone : StoryBehaviour
{
    private Animator anim;
    private PrinsesLiesje prinsesLiesje;

    protected override void DoInit()
    {
        Transform spawn = GameObject.Find(Actor.State.SpawnPoint).transform;
        gameObject.transform.position = spawn.position;
        gameObject.transform.rotation = spawn.rotation;
        anim = GetComponent<Animator>();
        if (anim != null)
        {
            anim.SetTrigger("SitThrone");
        }

        prinsesLiesje = GetComponent<PrinsesLiesje>();
        if (prinsesLiesje == null)
        {
            return;
        }
        prinsesLiesje.SetBigCrownEnabled(true);
        prinsesLiesje.SetCrownEnabled(false);
    }
}
