/*
 * Becomes assignable after PA3_IdentifyMysteriousObject completes, and Kosmon is both giver and
 * target.
 */
using Lornevel.Story;

public class GetWasilangosMonitor : QuestMonitor {

    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA3_IdentifyMysteriousObject);

    public override ActorId[] Givers => new[] { ActorId.Kosmon };

    public override ActorId[] Targets => new[] { ActorId.Kosmon };
}
