/*
 * Makes the Hydira quest assignable after AA1_OpenTrunk is completed, with MadameQ as giver.
 */
using Lornevel.Story;

public class StopHydiraMonitor : QuestMonitor
{
    public StopHydiraMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA1_OpenTrunk);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new[] {ActorId.MadameQ};
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            // Veiligeit is a target only in act 1 and only once the gatekeeper check passes. In
            // every other case the empty list is returned.
            if (GameController.Story.CurrentAct == 1 && SBA_Antwan_Gatekeeper_A1_Loader.AreGatekeeperQuestsPassed())
                return new[] {ActorId.Veiligeit};
            else
                return QuestMonitor.EmptyActorIdList;
        }
    }
}
