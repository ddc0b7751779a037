using Lornevel.Story;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class ConvinceKosmonMonitor : QuestMonitor
{
    public override bool IsAssignable => QuestMan.IsAssigned(QuestId.PA3_SearchKronmanHouse);

    public override ActorId[] Givers => new[] {ActorId.Speurneus};

    /// <summary>
    /// Kosmon is only a target after the firestarter is built.
    /// </summary>
    public override ActorId[] Targets => GameController.Story.QuestMan.IsCompleted(QuestId.PA5_ConstructFireStarter) 
        ? new[] {ActorId.Kosmon} 
        : EmptyActorIdList;
}
