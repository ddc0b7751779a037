/*
 * Declares a quest monitor whose quest is both handed out by Verna and returned to her.
 */
using Lornevel.Story;
 
 
public class BakeFirePepperPieMonitor : QuestMonitor
{
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.Verna };
        }
    }
    
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.Verna };
        }
    }
}
