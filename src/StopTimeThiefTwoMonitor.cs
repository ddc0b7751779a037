/*
 * Reports the second time thief quest, assignable once the RemoveTelepolserAlienRudy quest is
 * completed, with TimeThiefTwo as target.
 */
using Lornevel.Story;

public class StopTimeThiefTwoMonitor : QuestMonitor
{
    public StopTimeThiefTwoMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA3_RemoveTelepolserAlienRudy);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            // Morten is the giver until his dialog calling the time thieves has finished, after
            // which TimeThiefTwo takes over.
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_MortenCallsTimeThieves))
            {
                return new ActorId[] { ActorId.TimeThiefTwo };
            }
            else
            {
                return new ActorId[] { ActorId.Morten };
            }
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.TimeThiefTwo };
        }
    }
}
