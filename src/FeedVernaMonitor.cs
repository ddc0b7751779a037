/*
 * Monitors feeding Verna, a quest she gives and receives once Madame Q has been cured. Completion
 * is read straight from the quest manager.
 */
using Lornevel;
using Lornevel.Story;
 
 
public class FeedVernaMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_FeedVerna);
        }
    }
 
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_CureMadameQ);
        }
    }
 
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
