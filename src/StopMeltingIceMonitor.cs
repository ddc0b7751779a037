/*
 * Makes the melting ice quest assignable after AA4_ConstructBridge is completed, and names
 * PolarBear as its only giver.
 */
using Lornevel.Story;

public class StopMeltingIceMonitor : QuestMonitor
{
    public StopMeltingIceMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA4_ConstructBridge);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new[] {ActorId.PolarBear};
        }
    }
}
