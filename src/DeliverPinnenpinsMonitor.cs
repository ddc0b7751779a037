/// <summary>
/// Defines the quest only through properties. The quest counts as completed when the quest manager
/// says so, and becomes assignable once the compass quest is completed. The same actor is named as
/// both giver and target, in a new array on each read.
/// </summary>
public class DeliverPinnenpinsMonitor : QuestMonitor {
  #region properties

  public override bool IsCompleted {
    get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_DeliverPinnenpins); }
  }

  public override bool IsAssignable {
    get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_FixCompass); }
  }

  public override Lornevel.Story.ActorId[] Givers {
    get { return new Lornevel.Story.ActorId[] { Lornevel.Story.ActorId.Kwoet }; }
  }

  public override Lornevel.Story.ActorId[] Targets {
    get { return new Lornevel.Story.ActorId[] { Lornevel.Story.ActorId.Kwoet }; }
  }

  #endregion
}
