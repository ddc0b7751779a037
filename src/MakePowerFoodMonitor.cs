/*
 * Tracks Klara's power-food quest. It becomes assignable once the cow quest is done, and Klara
 * both gives and receives it. After StartMonitor subscribes, quest messages make Klara or Sibold
 * rerun their loader check, and OnDestroy unsubscribes both listeners.
 */
using Lornevel;
using Lornevel.Story;

public class MakePowerFoodMonitor : QuestMonitor {

  private static readonly QuestId AssociatedQuest = QuestId.QA2_MakePowerFood;

  public override bool IsCompleted {
    get {
      return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
    }
  }

  /// <summary>
  /// Assignability depends only on the cow-helping quest being completed, not on this quest's own
  /// state.
  /// </summary>
  public override bool IsAssignable {
    get {
      return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpCowKlara);
    }
  }

  public override ActorId[] Givers {
    get {
      return new[] { ActorId.Klara };
    }
  }

  public override ActorId[] Targets {
    get {
      return new[] { ActorId.Klara };
    }
  }

  public override void StartMonitor() {
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
  }

  private void OnDestroy() {
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
  }

  private void OnQuestCompleted(QuestMessageArgs args) {
    // Reacts to the brick-table quest rather than this one, and stays registered until OnDestroy.
    if (args.quest.Id == (int)QuestId.QA2_MakeBrickTable)
      GameController.Story.ActorMan.FindActorByObjectId(ActorId.Klara).ForceLoaderCheck(); // Let Klara use Modehoekje
  }

  private void OnQuestAssigned(QuestMessageArgs args) {
    if (args.quest.Id == (int)AssociatedQuest)
      GameController.Story.ActorMan.FindActorByObjectId(ActorId.Sibold).ForceLoaderCheck(); // Let shotpain get annoyed
  }
}
