/*
 * Lets the player take a sister home through a single dialog. The behaviour listens for dialog
 * ends for as long as its component is enabled. When the BA5_OEnMNachtmerriesGeenMinigame dialog
 * ends, the actor is added to the backpack, unhighlighted and its loader rechecked, then its
 * GameObject is deactivated. Every enabled instance is subscribed, so each sister using this
 * behaviour reacts to that one dialog.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_MnO_TakeThemHome : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    void OnEnable()
    {
        Messenger.AddListener(Messages.DialogEnded, OnDialogEnded);
    }

    void OnDisable()
    {
        Messenger.RemoveListener(Messages.DialogEnded, OnDialogEnded);
    }

    protected override void OnClickInRange()
    {
        // If a GameObject named "Olivia" with a DialogPortraitContainer exists, its portraits are
        // passed to the dialog; otherwise the dialog starts without them.
        GameObject olivia = GameObject.Find("Olivia");
        if (olivia != null)
        {
            DialogPortraitContainer dpc = olivia.GetComponent<DialogPortraitContainer>();
            if (dpc != null)
            {
                GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog, dpc.AsDictionary);
                return;
            }
        }
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        // The name is compared with a fixed dialog name rather than Actor.CurrentDialog, so any
        // instance reacts to this dialog no matter who started it.
        if (args.dialog != DialogNames.BA5_OEnMNachtmerriesGeenMinigame)
        {
            return;
        }

        Messenger.RemoveListener(Messages.DialogEnded, OnDialogEnded);

        Actor.AddToBackPack(args.ssr);
        Actor.Highlighted = false;
        Actor.ForceLoaderCheck();

        // Deactivating the object runs OnDisable, which removes the listener again.
        gameObject.SetActive(false);
    }

}
