/*
 * Lets Seabear Pascal give the flamingos quest while the Calypso Bar action plan quest is
 * assigned. Targets are left to the base class.
 */
using Lornevel.Story;

public class GetFlamingosOffStageMonitor : QuestMonitor
{
    public GetFlamingosOffStageMonitor()
    {

    }

    public override bool IsAssignable
    {
        get
        {
            return (QuestMan.IsAssigned(QuestId.AA3_DrawUpActionPlanCalypsoBar));
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.SeabearPascal
            };
        }
    }
}
