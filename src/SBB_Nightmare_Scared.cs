/*
 * Gives out BA3_HelpNightmareHorses. The actor stays highlighted until the quest is assigned. The
 * end of its current dialog marks it as a quest target, assigns the quest and removes the
 * highlight.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_Nightmare_Scared : StoryBehaviour
{
    protected override void DoInit()
    {
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA3_HelpNightmareHorses))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA3_HelpNightmareHorses))
        {
            // Listens only before assignment; later clicks replay the dialog without assigning
            // again.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }

        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.State.CurrentDialog)
        {
            return;
        }
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA3_HelpNightmareHorses, args.ssr, null);
        Actor.Highlighted = false;
    }
}
