/*
 * Lets the player give Castor the wrapped gnawpale. While the current dialog is unfinished, DoInit
 * adds a BackpackItemTarget for WrappedGnawpale at the use icon anchor. When OnItemPicked runs, it
 * subscribes OnDialogFinished and starts the current dialog. OnDialogFinished then destroys the
 * target and unsubscribes.
 */
using UnityEngine;

using Lornevel.Story;
using Lornevel;

public class SBB_Castor_WaterGnawpale : StoryBehaviour
{
  protected override void DoInit()
  {
    if(!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
    {
      AddUseIcon();
    }
  }

  protected override void OnClickInRange()
  {
    // If the dialog is unfinished and quest BA4_MakeNibblePale is still open, the click does
    // nothing. If either the dialog has finished or the quest is completed, the no-water dialog
    // plays.
    if(!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog) && !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_MakeNibblePale))
    {
      return;
    }

    GameController.Story.DialogMan.StartDialog(DialogNames.BA4_TEnCUseIconKnaagpaalZonderWater);
  }

  void AddUseIcon()
  {
    target = gameObject.AddComponent<BackpackItemTarget>();
    target.Init(Info.UseIconAnchor, ActorId.WrappedGnawpale);
  }

  void OnItemPicked(ItemPickedParams pickedParams)
  {
    Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
  }

  void OnDialogFinished(DialogMessageArgs args)
  {
    if(args.dialog != Actor.CurrentDialog) return;
    Destroy(target);
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
  }

  BackpackItemTarget target;
}
