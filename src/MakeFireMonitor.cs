/*
 * While the make-fire quest is incomplete, waits for the fire-stones quest to complete, then takes
 * the fire stone out of the backpack using that message's save request. The listener is added only
 * if StartMonitor finds the quest incomplete, and it is removed after the first match or on
 * destroy.
 */
using Lornevel.Story;
using UnityEngine;

public class MakeFireMonitor : QuestMonitor {
  #region constants

  private static readonly QuestId AssociatedQuest = QuestId.DA2_MakeFire;

  #endregion

  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
  }

  #endregion

  #region Unity lifecycle

  public override void StartMonitor() {
    if (!IsCompleted) {
      Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
  }

  private void OnDestroy() {
    Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
  }

  #endregion

  #region methods

  private void OnQuestCompleted(QuestMessageArgs args) {
    // This matches the fire-stones quest, not AssociatedQuest.
    if (args.quest.Id == (int)QuestId.DA2_FetchFireStones) {
      Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
      Actor fireStone = GameController.Story.ActorMan.FindActorByObjectId(ActorId.FireStone);
      GameController.Story.BackPack.Remove(fireStone.Id, args.ssr);
    }
  }

  #endregion
}
