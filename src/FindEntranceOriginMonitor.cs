using Lornevel.Story;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class FindEntranceOriginMonitor : QuestMonitor
{
    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA4_FindStoneOriginalFire);

    public override ActorId[] Givers => new[] {ActorId.Zola};
}
