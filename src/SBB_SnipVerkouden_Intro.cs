/*
 * Keeps Snip highlighted until the intro dialog has finished. A click subscribes to DialogEnded
 * only while the highlight is on, and the end of the current dialog clears the highlight and
 * unsubscribes. While the component is enabled, it also listens for quest assignments, and the
 * BA3_HelpSquirrels quest triggers a loader check.
 */
using UnityEngine;

using Lornevel.Story;
using Lornevel;

public class SBB_SnipVerkouden_Intro : StoryBehaviour
{
  protected override void DoInit()
  {
    Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog);
  }

  void OnEnable()
  {
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
  }

  void OnDisable()
  {
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
  }

  private void OnQuestAssigned(QuestMessageArgs args)
  {
    // Quest ids arrive as ints, hence the cast. This quest being assigned is exactly what the
    // intro loader treats as ready.
    if (args.quest.Id == (int)QuestId.BA3_HelpSquirrels)
    {
      Actor.ForceLoaderCheck();
    }
  }

  protected override void OnClickInRange()
  {
    if (Actor.Highlighted)
    {
      Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
    GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
  }

  void OnDialogFinished(DialogMessageArgs args)
  {
    if (args.dialog != Actor.State.CurrentDialog) return;

    Actor.Highlighted = false;
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
  }
}
