/*
 * Runs the kettle trade around the snot sorter minigame. Before the current dialog finishes, Snip
 * is highlighted, and ending that dialog offers a Kettle use icon. Picking the kettle starts the
 * minigame. Afterwards, DoInit runs CheckGameResult: a loss or missing result re-offers the kettle
 * target. A win removes the kettle and plays BA3_SnipVerkoudenMiniGameWon. The end of that dialog
 * puts a new Kahatsjoe instance in the backpack and asks for a loader check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Lornevel.Story;
using Lornevel;

public class SBB_SnipVerkouden_Kahatsjoe : StoryBehaviour
{
  protected override void DoInit()
  {
    if (!GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
    {
      Actor.Highlighted = true;
    }
    else
    {
      StartCoroutine(CheckGameResult());
    }
  }

  System.Collections.IEnumerator CheckGameResult()
  {
    // The loop yields one frame per pass until ActorMan.AreActorsStarted is true; the backpack and
    // actor lookups below run only after that.
    while (!GameController.Story.ActorMan.AreActorsStarted)
    {
      yield return null;
    }
    SnotSorterParams gameResult = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam() as SnotSorterParams;
    // A missing parameter and HasWon false are treated alike: the kettle target comes back, so the
    // player can try again.
    if (gameResult == null || !gameResult.HasWon)
    {
      CreateTarget();
      yield break;
    }
    // The kettle removal uses its own save request. If no kettle is found, the request still
    // executes and the win dialog still follows.
    StateSaveRequest removeRequest = new StateSaveRequest();
    BackPack backPack = GameController.Story.BackPack;
    Actor emptykettle = backPack.GetFirstActorByObjectId(ActorId.Kettle);
    if (emptykettle == null)
    {
    }
    else
    {
      backPack.Remove(emptykettle.Id, removeRequest);
    }

    removeRequest.Execute(result =>
    {
      // The win dialog starts only after this save has succeeded.
      if (!result.SavedSuccesfull) return;

      Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
      GameController.Story.DialogMan.StartDialog(DialogNames.BA3_SnipVerkoudenMiniGameWon);
    });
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
    if (args.dialog == Actor.State.CurrentDialog)
    {
      Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
      Actor.Highlighted = false;
      CreateTarget();
    }
    // For the win dialog, a fresh instance is created from the Kahatsjoe actor found by object id
    // and added through the dialog's save request; the loader check waits for a successful save.
    if (args.dialog == DialogNames.BA3_SnipVerkoudenMiniGameWon)
    {
      Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
      ActorManager actorManager = GameController.Story.ActorMan;
      Actor kettleActor = actorManager.FindActorByObjectId(ActorId.Kahatsjoe);
      Actor newKettleInstance = actorManager.CreateNewActor(kettleActor);
      newKettleInstance.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
      args.ssr.AddCallback(result =>
      {
        if (result.SavedSuccesfull) Actor.ForceLoaderCheck();
      });
    }
  }

  void CreateTarget()
  {
    target = gameObject.AddComponent<BackpackItemTarget>();
    target.Init(Info.UseIconAnchor, ActorId.Kettle);
  }

  void OnItemPicked(ItemPickedParams pickedParams)
  {
    // HasWon is preset to false; CheckGameResult removes the kettle only when the scene parameter
    // it reads reports HasWon true. The game runs on Easy with 3 per bowl.
    SnotSorterParams gameParams = ScriptableObject.CreateInstance<SnotSorterParams>();
    gameParams.HasWon = false;
    gameParams.Difficulty = SnotSorterDifficulty.Easy;
    gameParams.AmountPerBowl = 3;
    GameController.Instance.StartGame(GlobalNames.GameSnotSorter, SpawnName, GameController.Instance.CurrentScene, true, gameParams);
  }

  BackpackItemTarget target;
  /// <summary>
  /// Spawn point passed to StartGame together with the current scene.
  /// </summary>
  static readonly string SpawnName = "AfterMinigameSpawnSnipVerkouden";
}
