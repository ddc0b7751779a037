using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monocle's mushroom dialogue; he is highlighted until it has been finished once.
/// </summary>
public class SBB_Monocle_StolenMushrooms : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog);
    }

    protected override void OnClickInRange()
    {
        DialogManager dm = GameController.Story.DialogMan;
        // After the first completion the dialogue replays without a listener, because the
        // highlight is already off.
        // A second click before it ends removes the listener first, so it is not added twice.
        if (!dm.IsDialogFinished(Actor.CurrentDialog))
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        }

        dm.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // This handler stays subscribed until Monocle's own dialogue ends.
        if (args.dialog != Actor.CurrentDialog)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        Actor.Highlighted = false;
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
    }
}
