/*
 * Makes the stone-to-fire quest assignable once FindStoneOriginalFire is completed and names Elov
 * as its giver.
 */
using Lornevel.Story;

public class TurnStoneToFireMonitor : QuestMonitor
{
    public TurnStoneToFireMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA4_FindStoneOriginalFire);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Elov };
        }
    }
}
