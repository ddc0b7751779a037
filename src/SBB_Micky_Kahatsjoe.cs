/*
 * Hands out quest BA3_HelpSquirrels. Micky is highlighted while the quest is unassigned, and a
 * click then listens for the dialog end before starting the current dialog. The end of that dialog
 * assigns the quest through the dialog's save request and clears the highlight. OnKahatsjoeOnSwing
 * starts BA3_MEnKGeeftMissieLianen with the same listener, and the end of that dialog forces a
 * loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Micky_Kahatsjoe : StoryBehaviour {
    public SBB_Micky_Kahatsjoe() {
    }

    protected override void DoInit() {
        if (GameController.Story.QuestMan.IsAssigned(QuestId.BA3_HelpSquirrels))
            return;
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange() {
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA3_HelpSquirrels))
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
    }

    private void OnKahatsjoeOnSwing() {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(DialogNames.BA3_MEnKGeeftMissieLianen);
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        // The two checks are independent, so a dialog matching both names runs both branches.
        if (args.dialog == Actor.State.CurrentDialog) {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
            GameController.Story.QuestMan.AssignQuest(QuestId.BA3_HelpSquirrels, args.ssr, null);
            Actor.Highlighted = false;
        }
        if (args.dialog != DialogNames.BA3_MEnKGeeftMissieLianen)
            return;
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        Actor.ForceLoaderCheck();
    }
}
