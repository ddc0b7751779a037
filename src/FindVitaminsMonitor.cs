/*
 * Monitors finding vitamins, a quest Yuki gives and receives, offered while the petrol collection
 * quest is assigned.
 */
using Lornevel;
using Lornevel.Story;
 
 
public class FindVitaminsMonitor : QuestMonitor
{
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
        }
    }
 
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.Yuki };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.Yuki };
        }
    }
}
