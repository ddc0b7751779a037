/*
 * On init, moves the actor to the object named by its state's spawn point, triggers Idle1 if an
 * Animator exists, then runs the base init.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Bendert_BreadDeliveryDone : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        Transform spawn = GameObject.Find(Actor.State.SpawnPoint).transform;
        gameObject.transform.position = spawn.position;
        gameObject.transform.rotation = spawn.rotation;

        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetTrigger("Idle1");
        }

        base.DoInit();
    }

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        // Setting this flag makes the loader's ActiveInStory false, so later loads give Bendert no
        // behaviour.
        Actor.State.SetBool(SBQ_Bendert_BreadDeliveryDone_Loader.GaveScrapMetalProp, true);
        args.ssr.Add(Actor.State, false);
    }
}
