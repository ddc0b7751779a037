/*
 * Lets Tarcis deliver his dialog for the won minigame: a click starts his current dialog. The
 * dialog-end listener is held while the component is enabled and clears the highlight once that
 * dialog ends.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_Tarcis_WonMinigame : StoryBehaviour
{
    protected override void DoInit()
    {
        // Highlight only when triggering dialog for the first time
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_TEnCIndienMinigameCompleted);
    }
    
    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Every other dialog that ends also arrives here and is ignored.
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }
        Actor.Highlighted = false;
    }

    private void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
}
