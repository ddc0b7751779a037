/*
 * Describes the fuel quest: it is offered once the story is past act 4, and one actor is both
 * giver and target, with no callbacks of its own.
 */
using Lornevel;
using Lornevel.Story;

public class MakeFuelMonitor : QuestMonitor
{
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
            return new ActorId[] { ActorId.Aras };
        }
    }
    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Aras };
        }
    }
}
