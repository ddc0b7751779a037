/*
 * Picks the storm quest target from the reversed rain dance quest. Polpo is the target while that
 * quest is not assigned and DancingSpot once it is completed. There is no target while it is
 * assigned but not yet completed.
 */
using Lornevel.Story;

public class StopStormMonitor : QuestMonitor
{
    public StopStormMonitor()
    {
    }

    public override ActorId[] Targets
    {
        get
        {
            QuestManager qm = GameController.Story.QuestMan;
            if (!qm.IsAssigned(QuestId.AA2_LearnReversedRainDance))
                return new[] {ActorId.Polpo};
            else if (qm.IsCompleted(QuestId.AA2_LearnReversedRainDance))
                return new[] {ActorId.DancingSpot};
            else
                return QuestMonitor.EmptyActorIdList;
        }
    }
}
