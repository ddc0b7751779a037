 
/*
 * Monitors filling the fuel tank, a quest Aras offers once the story is past act 4, targeted at
 * the LornevelEngine actor. Completion comes from the quest manager.
 */
using Lornevel.Story;
 
 
public class FillFueltankMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.VA5_FillFueltank;
 
    public override bool IsCompleted => GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
 
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.CurrentAct > 4;
        }
    }
 
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.Aras };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.LornevelEngine };
        }
    }
}
