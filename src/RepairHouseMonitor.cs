/*
 * Quest monitor for QA5_RepairHouse, assignable from act 5 and given by HeksHellehemels. Its
 * targets follow dialog and backpack state. Its listeners trigger actor loader checks when the
 * chocolate-and-cement dialog ends and when the quest completes. It also rewards a won SnotSorter
 * minigame: CheckGameResult runs at StartMonitor and on each load of the Kwoet tower exterior,
 * waits for actors to start, then swaps a Kettle in the backpack for a new Kahatsjie copy.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class RepairHouseMonitor : QuestMonitor {
  private static readonly QuestId AssociatedQuest = QuestId.QA5_RepairHouse;

  public override bool IsCompleted {
    get {
      return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
    }
  }

  public override bool IsAssignable {
    get { return GameController.Story.CurrentAct > 4; }
  }

  public override ActorId[] Givers {
    get { return new[] { ActorId.HeksHellehemels }; }
  }

  public override ActorId[] Targets {
    get {
      var dialogMan = GameController.Story.DialogMan;
      var backpack = GameController.Story.BackPack;
      var targets = new List<ActorId>() { ActorId.HeksHellehemels };
      // Add Bender if chocolate is not bought
      if (!dialogMan.IsDialogFinished(DialogNames.QA5_BendertVerkooptChocolade)) {
        targets.Add(ActorId.Bendert);
      }
      // Add Snap when he has the kahatsjie, but the bkahatsjie was not given to heks
      if ((dialogMan.IsDialogFinished(DialogNames.QA5_HeksGeeftMissieCementEnKahatsjie) &&
          !backpack.ContainsActorByObjectId(ActorId.Kahatsjie) &&
          !dialogMan.IsDialogFinished(DialogNames.QA5_HeksUseIconKahatsjie))
        ) {
        targets.Add(ActorId.SnapVerkouden);
      }

      return targets.ToArray();
    }
  }

  public override void StartMonitor() {
    // The first check runs regardless of act or scene; the SceneLoaded listener, added only from
    // act 5 on, covers later returns to the tower exterior.
    base.StartCoroutine(CheckGameResult());
    if (GameController.Story.CurrentAct > 4) {
      Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }
    if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksChocoladeCementDone)) {
      Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    if (!IsCompleted) {
      Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
  }

  private void OnDestroy() {
    Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
  }

  private void OnQuestCompleted(QuestMessageArgs args) {
    if (args.quest.Id != (int)AssociatedQuest)
      return;

    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);

    var am = GameController.Story.ActorMan;
    am.FindActorByObjectId(ActorId.WitchKettle).ForceLoaderCheck(); // Make hellehemels kettle fully p-poppable
    am.FindActorByObjectId(ActorId.HeksHellehemels).ForceLoaderCheck(); // Make hellehemels turn nice
  }

  private void OnDialogFinished(DialogMessageArgs args) {
    if (args.dialog != DialogNames.QA5_HeksChocoladeCementDone)
      return;
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

    var am = GameController.Story.ActorMan;
    am.FindActorByObjectId(ActorId.WitchKettle).ForceLoaderCheck(); // Kettle gets chocolate and cement POPs, changes UsesLimit
    am.FindActorByObjectId(ActorId.WitchHouse).ForceLoaderCheck(); // House changes actorsprite to repaired
  }

  private void OnSceneLoaded(string sceneName) {
    if (sceneName != GlobalNames.QuestieKwoetTowerExterior)
      return;
    base.StartCoroutine(CheckGameResult());
  }

  private IEnumerator CheckGameResult() {
    var actorMan = GameController.Story.ActorMan;
    var backPack = GameController.Story.BackPack;
    // Yields one frame at a time until ActorMan reports its actors started, so the backpack and
    // actor lookups below can proceed.
    while (!actorMan.AreActorsStarted)
      yield return null;

    // A missing scene parameter or a lost game ends the coroutine with no state change.
    var gameResult = (SnotSorterParams)MonoSingleton<GameController>.Instance.GetSceneParam();
    if (gameResult == null || !gameResult.HasWon)
      yield break;

    var ssr = new StateSaveRequest();
    // Remove Kettle
    var kettle = backPack.GetFirstActorByObjectId(ActorId.Kettle);
    // A missing Kettle is tolerated, and the Kahatsjie is still created.
    if (kettle != null) {
      backPack.Remove(kettle.Id, ssr);
    }

    // Create Kahatsjie
    var kahatsjie = actorMan.FindActorByObjectId(ActorId.Kahatsjie);
    // A duplicate of the Kahatsjie actor is made, initialised in the current scene and added with
    // the WhenNew option. The Kettle removal and this addition are saved together by the single
    // Execute.
    var clone = actorMan.CreateDuplicate(kahatsjie.Id, string.Empty, string.Empty, string.Empty);
    clone.Init(MonoSingleton<GameController>.Instance.CurrentScene);
    clone.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
    ssr.Execute();
  }
}
