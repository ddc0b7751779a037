using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class PolishThroneMonitor : QuestMonitor {

  private static readonly QuestId AssociatedQuest = QuestId.QA5_PolishThrone;

  public override bool IsCompleted {
    get {
      return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
    }
  }

  public override bool IsAssignable {
    get { return GameController.Story.CurrentAct > 4; }
  }

  public override ActorId[] Givers {
    get { return new[] { ActorId.PrinsesLiesje }; }
  }

  /// <summary>
  /// The throne is always a target; Clea is added only while the fabric is not in the backpack.
  /// </summary>
  public override ActorId[] Targets {
    get {
      var targets = new List<ActorId> { ActorId.Throne };
      // If the player already has the fabric, the enemy is already gone
      if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Fabric))
        targets.Add(ActorId.Clea);
      return targets.ToArray();
    }
  }

  /// <summary>
  /// Each listener is added only when its event is still pending, so a save where it already
  /// happened adds nothing.
  /// </summary>
  public override void StartMonitor() {
    // If the player has not completed the Cleadialog asking after the fabric, we should
    // check for the dialog ending.
    if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_CleaStofTroon))
      Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

    // Check if quest has been completed
    if (!IsCompleted)
      Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);

    // Check if the player hasn't gotten the quest yet
    if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
      Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
  }

  /// <summary>
  /// Removing a listener that was never added is done here for all three without checks.
  /// </summary>
  private void OnDestroy() {
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
  }

  private void OnQuestAssigned(QuestMessageArgs args) {
    if (args.quest.Id != (int)AssociatedQuest)
      return;
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    GameController.Story.ActorMan.FindActorByObjectId(ActorId.Throne).ForceLoaderCheck(); // Let the throne show dirt
  }

  private void OnQuestCompleted(QuestMessageArgs args) {
    if (args.quest.Id != (int)AssociatedQuest)
      return;
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    GameController.Story.ActorMan.FindActorByObjectId(ActorId.Throne).ForceLoaderCheck(); // Let the throne show it's completed
    GameController.Story.ActorMan.FindActorByObjectId(ActorId.PrinsesLiesje).ForceLoaderCheck(); // Let the princess show that she's completed
  }

  /// <summary>
  /// Clea reloads after the giving dialog of Liesje, not after her own fabric dialog that gated
  /// this listener.
  /// </summary>
  private void OnDialogFinished(DialogMessageArgs args) {
    if (args.dialog != DialogNames.QA5_LiesjeGeeftMissieTroon)
      return;
    Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    GameController.Story.ActorMan.FindActorByObjectId(ActorId.Clea).ForceLoaderCheck(); // Let Cléa greet with thrown
  }
}
