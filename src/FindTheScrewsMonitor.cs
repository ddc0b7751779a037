/*
 * Monitors finding the screws, a quest Madame Q gives and receives, offered while the nest-heating
 * quest is assigned. Completion is read from the quest manager.
 */
using Lornevel;
using Lornevel.Story;
 
 
public class FindTheScrewsMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_FindTheScrews);
        }
    }
 
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HeatNest);
        }
    }
 
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.MadameQ };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.MadameQ };
        }
    }
}
