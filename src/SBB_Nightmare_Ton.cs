/*
 * Highlights the nightmare until its dialog is finished. A click starts the current dialog and
 * listens for a dialog end to clear the highlight.
 */
using Lornevel.Story;

public class SBB_Nightmare_Ton : StoryBehaviour
{
    protected override void DoInit()
    {
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_NachtmerriesTon))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OndialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OndialogFinished(DialogMessageArgs args)
    {
        // No dialog name is checked, so the first DialogEnded after the click clears the highlight
        // and removes the listener.
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OndialogFinished);
        Actor.Highlighted = false;
    }
}
