/*
 * Quest monitor for QA4_MakeColdcape, given by HeksHellehemels and assignable once the
 * BookGoldfever actor's state has its "bookread" flag set.
 */
using Lornevel;
using Lornevel.Story;

public class MakeColdcapeMonitor : QuestMonitor {

  public override bool IsCompleted {
    get {
      return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_MakeColdcape);
    }
  }

  public override bool IsAssignable {
    get {
      var book = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BookGoldfever);
      return book.State.GetBool("bookread");
    }
  }

  public override ActorId[] Givers {
    get { return new[] { ActorId.HeksHellehemels }; }
  }

  public override ActorId[] Targets {
    get {
      // With the ColdCape in the backpack the base targets apply; otherwise the player is pointed
      // back to HeksHellehemels.
      if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ColdCape))
        return base.Targets;
      return new[] { ActorId.HeksHellehemels };
    }
  }
}
