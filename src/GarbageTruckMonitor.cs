/*
 * Assignable while PA3_KeepFireBurning is assigned, with HectorHamster as both the only giver and
 * the only target.
 */
using Lornevel.Story;

public class GarbageTruckMonitor : QuestMonitor {

    public override bool IsAssignable => GameController.Story.QuestMan.IsAssigned(QuestId.PA3_KeepFireBurning);

    public override ActorId[] Givers => new[] { ActorId.HectorHamster };

    public override ActorId[] Targets => new[] { ActorId.HectorHamster };
}
