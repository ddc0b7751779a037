/*
 * Quest monitor for QA4_MakeVegetableBath that points to Magdel until the VegetableBath actor's
 * state holds a "loader" value, then uses the base targets.
 */
using Lornevel;
using Lornevel.Story;

public class MakeVegetableBathMonitor : QuestMonitor {
  public override bool IsCompleted {
    get {
      return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_MakeVegetableBath);
    }
  }

  public override ActorId[] Targets {
    get {
      var loader = GameController.Story.ActorMan.FindActorByObjectId(ActorId.VegetableBath);
      var assigned = loader.State.HasValue("loader");
      return assigned ? base.Targets : new[] { ActorId.Magdel };
    }
  }
}
