/*
 * Gives the waterfall repair mission. Napea is highlighted at init and a click starts the mission
 * dialog. When that dialog ends, the waterfall quest is assigned and the highlight is cleared.
 */
using Lornevel.Story;

public class SBB_Napea_Act4 : StoryBehaviour
{
    protected override void DoInit()
    {
        // Highlights unless the quest is both assigned and complete, so an assigned but unfinished
        // quest still highlights.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA4_RepairWaterfall) || !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog) { return; }
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA4_RepairWaterfall, args.ssr);
        Actor.Highlighted = false;
    }
}
