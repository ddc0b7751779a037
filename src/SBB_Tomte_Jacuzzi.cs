/*
 * Tomte behaviour that offers the honey jacuzzi quest. While the actor's current dialog is
 * unfinished, Tomte is highlighted and shows a quest-giver icon; otherwise the icon is inactive.
 * Each in-range click starts the dialog, but only clicks made before it is finished listen for its
 * end, which assigns the quest, removes the listener and clears the highlight and icon.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_Jacuzzi : StoryBehaviour {
    protected override void DoInit() {
        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog)) {
            Actor.Highlighted = true;

            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
        }
        else {
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        }
    }

    protected override void OnClickInRange() {
        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog)) {
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != Actor.CurrentDialog) {
            return;
        }
        GameController.Story.QuestMan.AssignQuest(QuestId.BA1_FillHoneyjacuzzi, args.ssr);

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Actor.Highlighted = false;
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
    }
}
