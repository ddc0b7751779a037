/*
 * Lets the player trade acorns with Tomte for the goblin salad. DoInit enables the oneliners and
 * offers an Acorn use icon unless the salad actor's saladTraded flag is set. Picking an acorn
 * destroys the target and starts the current dialog. When that dialog ends, the handler sets the
 * flag, removes every acorn from the backpack and adds the salad, all through the dialog's save
 * request.
 */
using System.Collections.Generic;

using UnityEngine;

using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_TradeSalad : StoryBehaviour
{
  protected override void DoInit()
  {
    var salad = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.GoblinSalad);
    if(!salad.State.GetBool("saladTraded")) CreateTarget();
    actorOneliners.enabled = true;
  }

  void CreateTarget()
  {
    target = gameObject.AddComponent<BackpackItemTarget>();
    target.Init(Info.UseIconAnchor, ActorId.Acorn);
  }

  void OnItemPicked(ItemPickedParams pickedParams)
  {
    Destroy(target);
    Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
  }

  void OnDialogFinished(DialogMessageArgs args)
  {
    if (args.dialog != Actor.State.CurrentDialog) return;
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    var salad = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.GoblinSalad);
    // The flag is stored on the salad actor's state, not on Tomte's; the loader's ActiveInStory
    // reads it there.
    salad.State.SetBool("saladTraded", true);
    var backpack = GameController.Story.BackPack;
    var acornActor = backpack.GetActorsWithObjectId(ActorId.Acorn);
    // Every acorn goes, not just one: three acorns in the backpack are all removed for one salad.
    foreach (var actor in acornActor)
    {
      backpack.Remove(actor.Id, args.ssr);
    }
    salad.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);

  }

  BackpackItemTarget target;
}
