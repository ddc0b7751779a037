using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// This SBB scripts asks GameController to start a dialog when clicked upon
/// in the case of Kosmon this is taken from the old script, at node 13
/// </summary>
public class SBB_Kosmon_Reminder : StoryBehaviour
{
    /// <summary>
    /// Same click-to-talk pattern as Korbin: subscribe on click, unsubscribe when the own dialog
    /// ends.
    /// </summary>
    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_KosmonHerinneringMissie);
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
            return;

        Actor.Highlighted = false;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
}
