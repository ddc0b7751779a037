/*
 * Quest monitor that offers Stig as giver until the PA3_StigTalksArtefacts dialog has finished,
 * then the mysterious object itself; it is assignable once PA3_RestoreTimeline is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class IdentifyMysteriousObjectMonitor : QuestMonitor {
  public override bool IsAssignable {
    get { return QuestMan.IsAssigned(QuestId.PA3_RestoreTimeline); }
  }

  public override ActorId[] Givers {
    get {
      var actorId = GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_StigTalksArtefacts) ? ActorId.MysteriousObject : ActorId.Stig;
      return new[] { actorId };
    }
  }

  public override ActorId[] Targets {
    get {
      return new[] { ActorId.MysteriousObject };
    }
  }
}
