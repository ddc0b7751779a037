/*
 * Has the hamster ask for ingredients. The hamster is highlighted until either its current dialog
 * or dialog BA4_HapHamsterIngredient has finished. A click plays the current dialog when all three
 * ingredients are in the backpack, and the ingredient dialog otherwise. The DialogEnded listener
 * lives from Awake to OnDestroy, and either dialog ending clears the highlight.
 */
using UnityEngine;

using Lornevel.Story;
using Lornevel;

public class SBB_HapHamster_BriBraBread : StoryBehaviour
{
  protected override void DoInit()
  {
    if(!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_HapHamsterIngredient))
    {
      Actor.Highlighted = true;
    }
  }

  protected override void OnClickInRange()
  {
    // The raisin is matched by object id, so any raisin counts; the sunflower pit and nuts must be
    // those specific instances.
    if(GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Raisin)
      && GameController.Story.BackPack.ContainsActor(InstanceIds.SunFlowerPit)
      && GameController.Story.BackPack.ContainsActor(InstanceIds.FunnyNuts))
    {
      GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
    else
    {
      GameController.Story.DialogMan.StartDialog(DialogNames.BA4_HapHamsterIngredient);
    }
  }

  void Awake()
  {
    Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
  }

  void OnDestroy()
  {
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
  }

  void OnDialogFinished(DialogMessageArgs args)
  {
    if(args.dialog == DialogNames.BA4_HapHamsterIngredient || args.dialog == Actor.CurrentDialog)
    {
      Actor.Highlighted = false;
    }
  }
}
