/*
 * Highlights Napea as the gatekeeper in act 5 and removes the highlight once her current dialog
 * ends. The behaviour changes no quest state, so progress depends on the loader's checks.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Napea_GatekeeperAct5 : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        // Other dialogs ending while subscribed are ignored, and the listener stays attached until
        // her own dialog ends.
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener(Messages.DialogEnded, OnDialogFinished);
        Actor.Highlighted = false;
    }
}
