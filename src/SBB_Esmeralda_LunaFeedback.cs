/*
 * Esmeralda behaviour that gives feedback through the Kameleon object. Until the feedback dialog
 * is finished, Kameleon gets a highlight. A click while the player is in range subscribes to
 * dialog-ended and starts the state dialog; when that dialog ends, the highlight is disabled and
 * the listener removed.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Esmeralda_LunaFeedback : EsmeraldaStoryBehaviour {
    protected override void DoInit() {
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_EsmeraldaFeedbackLunaloep)) {
            Kameleon.AddComponent<ActorHighlight>();
        }
    }

    public void OnKameleonClicked() {
        // A click out of range does nothing and adds no listener.
        if (!GetComponent<ActorInfo>().PlayerIsInRange) {
            return;
        }

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.StartDialog(Actor.State.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != Actor.CurrentDialog) {
            return;
        }
        ActorHighlight highlight = Kameleon.GetComponent<ActorHighlight>();
        // The highlight is only disabled, not removed, and it is absent when the dialog was
        // already finished at init.
        if (highlight != null) {
            highlight.enabled = false;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

    }
}
