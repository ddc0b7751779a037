/*
 * Korbin's intro behaviour. He stays highlighted until BA1_KorbinRemeberDream is assigned, and
 * that happens when his current dialog ends after a click.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Korbin_Intro : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.QuestMan.IsAssigned(QuestId.BA1_KorbinRemeberDream);
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Other ended dialogs leave the listener in place.
        if (args.dialog != Actor.CurrentDialog)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.QuestMan.AssignQuest(QuestId.BA1_KorbinRemeberDream, args.ssr, null);
        Actor.Highlighted = false;
    }
}
