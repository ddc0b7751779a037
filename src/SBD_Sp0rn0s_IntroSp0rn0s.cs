/*
 * Runs Sp0rn0s's intro. He is highlighted and plays the IdleRepetitia animation, and a click in
 * range starts the dialog read at init. The dialog's end completes the explore-quest condition,
 * drops the highlight and clears the quest icon. Unlike the Oculientje intro, this behaviour does
 * not destroy itself or enable oneliners.
 */
using UnityEngine;

using Lornevel;
using Lornevel.Story;

public class SBD_Sp0rn0s_IntroSp0rn0s : StoryBehaviour
{
    private string dialogName;

    protected override void DoInit()
    {
        dialogName = Actor.CurrentDialog;
        Actor.Highlighted = true;

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        animator.SetTrigger("IdleRepetitia");
    }

    protected override void OnClickInRange()
    {
        GameController.Story.StartDialog(dialogName);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != dialogName)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        GameController.Story.QuestMan.CompleteCondition(QuestId.DA1_ExploreLornevel, QuestConditions.DA1_ExploreLornevel.IntroSp0rn0s, args.ssr);

        Actor.Highlighted = false;
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        args.ssr.Add(Actor.State, false);
    }
}
