/*
 * Lets the player collect the chord oil from this actor once dialog BA4_KwietUseIconOlie has
 * finished and the backpack holds no chord oil. The same two checks gate both the highlight in
 * DoInit and the click in OnClickInRange. A click subscribes OnDialogFinished and starts the
 * actor's current dialog. When that dialog ends, the handler unsubscribes, adds the chord oil
 * actor to the backpack through the dialog's save request and asks for a loader check once that
 * request calls back.
 */
using UnityEngine;

using Lornevel.Story;
using Lornevel;

public class SBB_Blato_GetChordOil : StoryBehaviour
{
  protected override void DoInit()
  {
    if(GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_KwietUseIconOlie) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ChordOil))
    {
      Actor.Highlighted = true;
    }
  }

  protected override void OnClickInRange()
  {
    if(GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_KwietUseIconOlie) && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ChordOil))
    {
      Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
      GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
  }

  void OnDialogFinished(DialogMessageArgs args)
  {
    // Other dialogs ending leave the listener subscribed; only this actor's current dialog is
    // handled.
    if(args.dialog != Actor.CurrentDialog) return;
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    // Checked again here so a second chord oil is never added.
    if(!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ChordOil))
    {
      var chordOil = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.ChordOil);
      chordOil.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
      args.ssr.AddCallback(result =>
      {
        Actor.ForceLoaderCheck();
      });
      Actor.Highlighted = false;
    }
  }

}
