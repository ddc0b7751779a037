/*
 * Quest monitor for QA1_MakePieHap that always targets HapHamster and reads completion from
 * QuestMan.
 */
using Lornevel;
using Lornevel.Story;

public class MakePieHapMonitor : QuestMonitor {

    public override bool IsCompleted {
      get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_MakePieHap); }
    }

    public override ActorId[] Targets {
    get { return new[] { ActorId.HapHamster}; }
    }
}
