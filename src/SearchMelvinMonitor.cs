/*
 * Describes the Melvin search quest: completion is read from the quest manager, it is offered
 * after the ship hamster lure quest is completed, and Milo is both giver and target.
 */
using Lornevel;
using Lornevel.Story;

public class SearchMelvinMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_SearchMelvin);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Milo };
        }
    }
    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Milo };
        }
    }
}
