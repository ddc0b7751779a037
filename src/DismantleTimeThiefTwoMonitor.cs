/*
 * Assignable once the second time thief is stopped; that same actor is both giver and target.
 */
using Lornevel.Story;

public class DismantleTimeThiefTwoMonitor : QuestMonitor
{
    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA4_StopTimeThiefTwo);

    public override ActorId[] Givers => new[] {ActorId.TimeThiefTwo};

    public override ActorId[] Targets => new[] {ActorId.TimeThiefTwo};
}
