using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_Unicorn_BookInterview : StoryBehaviour
{
  Actor list;
  /// <summary>
  /// Dialog nodes of this actor's dialog that count as the interview being finished; they are
  /// compared with args.node.
  /// </summary>
  float toldSecretNode1 = 31;
  float toldSecretNode2 = 32;
  float toldSecretNode3 = 33;

  protected override void DoInit()
  {
    Unicorn unicorn = gameObject.GetComponent<Unicorn>();

    unicorn.MakeUnicornVisibleInWorld();
    list = GameController.Story.ActorMan.FindActorByObjectId(ActorId.InterviewList);
    // Highlight while the unicorn is still unticked on the interview checklist.
    if (!ActorState.CompletedOnCheckList(list, ActorId.Unicorn))
    {
      Actor.Highlighted = true;
    }
  }

  protected override void OnClickInRange()
  {
    Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
  }

  void OnDialogFinished(DialogMessageArgs args)
  {
    // Accepted only if this actor's dialog ended on one of the secret nodes.
    if(args.dialog != Actor.CurrentDialog) return;
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    if(args.node != toldSecretNode1
      && args.node != toldSecretNode2
      && args.node != toldSecretNode3) return;

    Actor.Highlighted = false;
    ActorState.EnsureItemOnChecklist(list, ActorId.Unicorn, args.ssr);
  }

  void OnDestroy()
  {
    // Removes the listener even if no matching dialog ever ended.
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
  }
}
