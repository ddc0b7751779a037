/*
 * Puts a "%username%" item on the gift-list actor's checklist while that actor is in the backpack.
 * It runs once when the monitor starts and again on every backpack change message, until OnDestroy
 * removes the listener.
 */
using Lornevel.Story;
using UnityEngine;

public class CollectGiftsMonitor : QuestMonitor {
  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA3_CollectGifts); }
  }

  #endregion

  #region Unity lifecycle

  public override void StartMonitor() {
    Lornevel.Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
    UpdateChecklist();
  }

  private void OnDestroy() {
    Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
  }

  #endregion

  #region methods

  private void OnBackpackChanged() {
    UpdateChecklist();
  }

  private static void UpdateChecklist() {
    ActorId id = ActorId.A3DragonGiftList;
    // Does nothing until the list actor is carried; a later backpack change tries again.
    if (!GameController.Story.BackPack.ContainsActorByObjectId(id)) { return; }
    Actor a = GameController.Story.BackPack.GetFirstActorByObjectId(id);
    StateSaveRequest ssr = new StateSaveRequest();
    // This runs on every backpack change, including changes that have nothing to do with the list.
    ActorState.EnsureItemOnChecklist(a, "%username%", ssr);
    ssr.Execute();
  }

  #endregion
}
