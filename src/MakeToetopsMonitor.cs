/*
 * Quest monitor for QA4_MakeToetops whose single target switches from WaterBucket to Water once
 * QA4_CollectFlowersClea is completed.
 */
using Lornevel;
using Lornevel.Story;

public class MakeToetopsMonitor : QuestMonitor {
  public override bool IsCompleted {
    get {
      return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_MakeToetops);
    }
  }

  public override ActorId[] Targets {
    get {
      var id = GameController.Story.QuestMan.IsCompleted(QuestId.QA4_CollectFlowersClea) ? ActorId.Water : ActorId.WaterBucket;
      return new[] { id };
    }
  }
}
