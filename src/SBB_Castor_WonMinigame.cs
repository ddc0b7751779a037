/*
 * Castor's behaviour after the minigame: clicking in range starts the current dialog, and the
 * highlight is cleared when that dialog ends. The dialog-ended listener is added in OnEnable and
 * removed in OnDisable, so it lasts as long as the component is enabled.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Castor_WonMinigame : StoryBehaviour {
    #region Initilization
    protected override void DoInit() {
        // The highlight shows while the completion dialog is still unfinished.
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_TEnCIndienMinigameCompleted);
    }
    #endregion
    #region ClickInRange
    protected override void OnClickInRange() {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
    #endregion
    #region Messages
    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != Actor.CurrentDialog) {
            return;
        }
        Actor.Highlighted = false;
    }

    private void OnEnable() {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDisable() {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
    #endregion
}
