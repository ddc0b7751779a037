/*
 * Quest monitor that is assignable while GetFlamingosOffStage is assigned and is given by
 * Balthasar.
 */
using Lornevel.Story;

public class FixShipBalthasarMonitor : QuestMonitor
{
    public FixShipBalthasarMonitor() { }

    public override bool IsAssignable
    {
        get { return QuestMan.IsAssigned(QuestId.AA3_GetFlamingosOffStage); }
    }

    public override ActorId[] Givers
    {
        get { return new[] { ActorId.Balthasar }; }
    }
}
