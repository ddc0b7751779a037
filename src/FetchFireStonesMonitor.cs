/*
 * Completes the stones condition of the fire-stones quest the first time a fire stone is found in
 * the backpack. If the quest is already assigned, StartMonitor listens for backpack changes
 * straight away. Otherwise it waits for that quest's assignment message and then switches to
 * backpack listening. Each listener removes itself once its job is done, and OnDestroy removes
 * both whichever is still registered.
 */
using Lornevel.Story;
using UnityEngine;

public class FetchFireStonesMonitor : QuestMonitor {
  #region constants

  private static readonly QuestId AssociatedQuest = QuestId.DA2_FetchFireStones;

  #endregion

  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
  }

  #endregion

  #region Unity lifecycle

  public override void StartMonitor() {
    if (GameController.Story.QuestMan.IsAssigned(AssociatedQuest)) {
      Lornevel.Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
    } else {
      Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
  }

  public void OnDestroy() {
    Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
  }

  #endregion

  #region methods

  private void OnQuestAssigned(QuestMessageArgs args) {
    // Assignment messages for other quests are ignored, and the listener stays registered.
    if (args.quest.Id == (int)AssociatedQuest) {
      Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
      Lornevel.Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
    }
  }

  private void OnBackpackChanged() {
    if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.FireStone)) { return; }
    // The listener is removed before the condition is completed, so the completion happens only
    // once.
    Lornevel.Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    StateSaveRequest ssr = new StateSaveRequest();
    // A new save request is used because the backpack message carries none.
    GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.DA2_FetchFireStones.GotStones, ssr);
    ssr.Execute();
  }

  #endregion
}
