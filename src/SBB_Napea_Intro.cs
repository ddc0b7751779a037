/*
 * Napea's intro behaviour. She is highlighted until her background dialog has been finished once,
 * and only an unfinished dialog subscribes the end listener.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Napea_Intro : StoryBehaviour
{
    protected override void DoInit()
    {
        if(!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
		    Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
		// Once the dialog is finished, clicks replay it without a listener, so the handler runs
		// only for the first completion.
		if(!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
        	Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
		
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
		// This runs on any ended dialog, without checking its name.
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        Actor.Highlighted = false;
    }
}
