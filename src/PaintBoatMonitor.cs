/*
 * Describes the boat painting quest: completion is read from the quest manager, it is offered once
 * the ship hamster lure quest is completed, and the ship hamster is both giver and target.
 */
using Lornevel;
using Lornevel.Story;

public class PaintBoatMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_PaintBoat);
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
            return new ActorId[] { ActorId.ShipHamster };
        }
    }
    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.ShipHamster };
        }
    }
}
