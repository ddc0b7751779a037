using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// This story behaviour helps triggering the execution of a dialog when Korbin is clicked
/// </summary>
public class SBB_Korbin_ForgetMeNot : StoryBehaviour
{
    /// <summary>
    /// Highlight reflects whether Korbin's mission dialog is still unheard.
    /// </summary>
    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog);
    }

    protected override void OnClickInRange()
    {
		// The listener is added per click and removed only when this dialog ends. Clicking twice
		// before it ends adds a second subscription.
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

	private void OnDialogFinished(DialogMessageArgs args)
	{
        if (args.dialog != Actor.CurrentDialog)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        Actor.Highlighted = false;
    }
}
