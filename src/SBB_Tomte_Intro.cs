/*
 * Tomte's introduction: the actor is highlighted until the mushroom quest is assigned, and each
 * in-range click starts its dialog. Only clicks made before the quest is assigned subscribe to
 * dialog-ended, so the quest is assigned and the highlight cleared on that path; later clicks just
 * replay the dialog.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_Intro : StoryBehaviour {
    protected override void DoInit() {
        Actor.Highlighted = !GameController.Story.QuestMan.IsAssigned(QuestId.BA1_FindMushroomTomte);
    }

    protected override void OnClickInRange() {
        QuestManager questman = GameController.Story.QuestMan;
        if (!questman.IsAssigned(QuestId.BA1_FindMushroomTomte)) {
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != Actor.CurrentDialog) {
            return;
        }


        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        QuestManager questman = GameController.Story.QuestMan;
        questman.AssignQuest(QuestId.BA1_FindMushroomTomte, args.ssr);
        Actor.Highlighted = false;
    }
}
