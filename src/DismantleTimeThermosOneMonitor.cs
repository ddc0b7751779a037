using Lornevel.Story;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class DismantleTimeThermosOneMonitor : QuestMonitor
{
    /// <summary>
    /// Follows directly on stopping the first time thief.
    /// </summary>
    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA2_StopTimeThiefOne);

    public override ActorId[] Givers => new[] {ActorId.Raven};

    public override ActorId[] Targets => new[] {ActorId.TimeThiefOne};
}
