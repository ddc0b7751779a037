/*
 * Offers the mission dialog in Kosmon's office. Kosmon is highlighted until the quest is assigned,
 * and a click starts the dialog. When that dialog ends, the quest is assigned through the dialog's
 * save request.
 */
using Lornevel.Story;

public class SBB_Kosmon_FindSpeurneus : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.QuestMan.IsAssigned(QuestId.BA4_FindSpeurneusBack);
    }

    protected override void OnClickInRange()
    {
        // OnDialogFinished ignores other dialogs and removes this listener only when this actor's
        // dialog ends.
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog) { return; }
        Actor.Highlighted = false;
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA4_FindSpeurneusBack, args.ssr);
    }
}
