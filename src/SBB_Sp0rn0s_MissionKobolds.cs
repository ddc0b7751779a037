using Lornevel;
using Lornevel.Story;

/// <summary>
/// Gives out the kobold mission while the squirrel sits sick.
/// </summary>
public class SBB_Sp0rn0s_MissionKobolds : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor.Highlighted = true;
        // This trigger is also used in SBB_Sp0rn0s_LifeElixir so changing this will result in a mess in the squirrel animations!
		animator.SetTrigger("SittingSick");
    }

    protected override void OnClickInRange()
    {
        // Subscribed per click; the filter in OnDialogFinished ignores other dialogs until this
        // one ends.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Other dialogs ending must not assign the quest or drop the subscription.
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA5_DriveAwayKobolds, args.ssr);
	   	Actor.Highlighted = false;
    }
}
