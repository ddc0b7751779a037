/*
 * Napea is highlighted until the elf sisters reminder dialog has been finished, and a click starts
 * the current dialog. The highlight is cleared when the reminder dialog ends.
 */
using Lornevel.Story;

public class SBB_Napea_FindBackElfSisters : StoryBehaviour
{
    protected override void DoInit()
    {
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_NapeaHerinneringElfjesQuest))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void Awake()
    {
        // The listener lives as long as the component, added in Awake and removed in OnDestroy, so
        // the highlight clears whenever the reminder dialog ends, whoever started it.
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA4_NapeaHerinneringElfjesQuest)
        {
            Actor.Highlighted = false;
        }
    }
}
