/*
 * Names Flip as the only giver of the sea lion return quest.
 */
using Lornevel.Story;

public class ReturnSeaLionMonitor : QuestMonitor
{
    public ReturnSeaLionMonitor()
    {
    }

    public override ActorId[] Givers
    {
        get
        {
            return new[] {ActorId.Flip};
        }
    }
}
