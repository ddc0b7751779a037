/*
 * MadameQ's no-recipe behaviour. Clicking plays her current dialog, and the first time it ends her
 * highlight is cleared.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_MadameQ_NoRecipe : StoryBehaviour
{
    protected override void DoInit()
    {
        // The highlight depends on whether the dialog has been finished, so a reload after hearing
        // it leaves her unhighlighted.
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog);
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
            return;
		
		Actor.Highlighted = false;
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
    }
}
