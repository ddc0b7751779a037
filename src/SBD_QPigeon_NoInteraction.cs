/*
 * Keeps the pigeon as a non-interactive flyer, with faster animation and no audio or oneliners,
 * until the three DA5 meeting dialogs are all finished. It then moves itself to
 * QPigeonSingingSpawn, forces a loader check so the intro loader can take over, and removes its
 * path mover.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_QPigeon_NoInteraction : StoryBehaviour
{
    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    protected override void DoInit()
    {
        actorOneliners.enabled = false;

        GetComponent<Animator>().speed = 1.5f;

        GetComponent<AudioSource>().enabled = false;
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Evaluated on every dialog end, so whichever of the three finishes last triggers the
        // move; the test matches both loaders' conditions.
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingFlapoorzwondje)
                && GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingKoekoedil)
                && GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingMrEnMevrNijlschaap))
        {
            var trans = GameObject.Find("QPigeonSingingSpawn").transform;
            transform.position = trans.position;
            transform.rotation = trans.rotation;

            Actor.ForceLoaderCheck();
            DestroyComponents();
        }
    }

    private void DestroyComponents()
    {
        if (GetComponent<ItweenMovePathX>() != null)
        {
            Destroy(GetComponent<ItweenMovePathX>());
        }
    }
}
