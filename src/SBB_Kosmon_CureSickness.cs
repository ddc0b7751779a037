/*
 * Kosmon's sickness-mission behaviour. He is highlighted until BA1_CureSpeurneusAndDragon is
 * assigned, and ending his current dialog assigns it.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Kosmon_CureSickness : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.QuestMan.IsAssigned(QuestId.BA1_CureSpeurneusAndDragon);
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

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.QuestMan.AssignQuest(QuestId.BA1_CureSpeurneusAndDragon, args.ssr);

        // After the assignment is saved, the highlight is cleared and the quest status is set to
        // Inactive. This matches what the loader sets whenever this quest is already assigned.
        args.ssr.AddCallback(qr =>
            {
                Actor.Highlighted = false;
                Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            });
    }
}
