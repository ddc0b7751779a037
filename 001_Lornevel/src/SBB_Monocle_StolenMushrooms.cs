using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monocle's mushroom dialogue; he is highlighted until it has been finished once.
/// </summary>
public class SBB_Monocle_StolenMushrooms : StoryBehaviour
{
    private bool listening;
    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog);
    }

    protected override void OnClickInRange()
    {
        DialogManager dm = GameController.Story.DialogMan;
        // After the first completion the dialogue replays without a listener, because the
        // highlight is already off.
        if (!dm.IsDialogFinished(Actor.CurrentDialog) && !listening)
        {
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
            listening = true;
        }

        dm.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // This handler stays subscribed until Monocle's own dialogue ends.
        if (args.dialog != Actor.CurrentDialog)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        listening = false;
        Actor.Highlighted = false;
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
    }
}
