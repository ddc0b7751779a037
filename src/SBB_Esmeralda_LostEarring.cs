/*
 * Runs Esmeralda's lost earring mission. DoInit shows her with one earring: it sets the
 * one-earring UI image and hides the left earring renderer on Kameleon. Before her mission dialog
 * has finished, Kameleon is highlighted. Ending that dialog assigns quest BA4_FindEarringEsmeralda
 * and adds a backpack use icon. Giving her the earring removes it from the backpack and completes
 * the quest condition. Once the save request calls back, it checks the loader, destroys the target
 * and plays the use icon dialog.
 */
using System.Collections.Generic;
using UnityEngine;

using Lornevel.Story;
using Lornevel;

public class SBB_Esmeralda_LostEarring : EsmeraldaStoryBehaviour
{
  protected override void DoInit()
  {
    Actor.Info.SetDefaultUIImage(ActorController.oneEarringTexture);
    // The child is found by the name stored in EsmeraldaLeftEarring and stays hidden for as long
    // as this behaviour runs.
    GameObject ear = Kameleon.FindChild(EsmeraldaLeftEarring);
    ear.GetComponent<Renderer>().enabled = false;
    if(!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
    {
      Kameleon.AddComponent<ActorHighlight>();
    }
    else
    {
      AddUseIcon();
    }


  }

  void OnKameleonClicked()
  {
    // The listener is added only while the mission dialog is unfinished; later clicks just replay
    // the dialog.
    if(!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
    {
      Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
    GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
  }

  void OnDialogFinished(DialogMessageArgs args)
  {
    if(args.dialog != Actor.CurrentDialog) return;
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    var highlightkameleon = Kameleon.GetComponent<ActorHighlight>();
    if(highlightkameleon != null)
    {
      highlightkameleon.enabled = false;
    }
    GameController.Story.QuestMan.AssignQuest(QuestId.BA4_FindEarringEsmeralda, args.ssr);
    AddUseIcon();
  }

  void AddUseIcon()
  {
    backpacktarget = Kameleon.AddComponent<BackpackItemTarget>();
    // The target sits on Kameleon, but itemPickedTarget is set to this behaviour's gameObject,
    // which defines OnItemPicked.
    backpacktarget.itemPickedTarget = gameObject;
    backpacktarget.Init(UseIconObject.transform, ActorId.EarringEsmeralda);
  }

  void OnItemPicked(ItemPickedParams ipp)
  {
    // Only the earring instance InstanceIds.EarringEsmeralda proceeds; any other picked item is
    // ignored.
    if(ipp.pickedItem.Id != InstanceIds.EarringEsmeralda) return;

    var backpack = GameController.Story.BackPack;
    // Removal is skipped if the earring is no longer in the backpack, but the quest condition is
    // still completed.
    if(backpack.ContainsActor(InstanceIds.EarringEsmeralda))
    {
      backpack.Remove(InstanceIds.EarringEsmeralda, ipp.ssr);
    }
    GameController.Story.QuestMan.CompleteCondition(QuestId.BA4_FindEarringEsmeralda, QuestConditions.BA4_FindEarringEsmeralda.FoundBackEarring, ipp.ssr);
    // The loader check, button action, target removal and closing dialog all wait until the save
    // request calls back.
    ipp.ssr.AddCallback(result =>
    {
      Actor.ForceLoaderCheck();
      Actions.PressedButtonAction("Earring");
      Destroy(backpacktarget);
      GameController.Story.DialogMan.StartDialog(DialogNames.BA4_EsmeraldaUseIconOorring);
    });
  }

  BackpackItemTarget backpacktarget;
  public static readonly string EsmeraldaLeftEarring = "EarringLeft";
}
