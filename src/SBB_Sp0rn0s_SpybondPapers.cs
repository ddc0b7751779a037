/*
 * Shows the actor sitting sick through the SittingSick animator trigger, highlighted until quest
 * BA3_FindSecretPaperSpybond is assigned. A click before that subscribes OnDialogEnded. When the
 * current dialog ends, the handler unsubscribes, removes the highlight and assigns the quest
 * through the dialog's save request. Later clicks only replay the dialog.
 */
using UnityEngine;

using Lornevel.Story;
using Lornevel;

public class SBB_Sp0rn0s_SpybondPapers : StoryBehaviour
{
  protected override void DoInit()
  {
    Actor.Highlighted = !GameController.Story.QuestMan.IsAssigned(QuestId.BA3_FindSecretPaperSpybond);
    animator.SetTrigger("SittingSick");
  }

  protected override void OnClickInRange()
  {
    if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA3_FindSecretPaperSpybond))
    {
      Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }
    GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
  }

  void OnDialogEnded(DialogMessageArgs args)
  {
    if (args.dialog != Actor.State.CurrentDialog) return;
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    Actor.Highlighted = false;
    GameController.Story.QuestMan.AssignQuest(QuestId.BA3_FindSecretPaperSpybond, args.ssr);
  }
}
