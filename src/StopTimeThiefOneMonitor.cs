/*
 * Reports the first time thief quest, assignable once the Metsa shrine gate has been opened, with
 * TimeThiefOne as target.
 */
using Lornevel.Story;
using UnityEngine;

public class StopTimeThiefOneMonitor : QuestMonitor
{
    public StopTimeThiefOneMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA2_OpenGateMetsaShrine);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            // Raven gives the quest until the Raven intro dialog has finished; after that the
            // giver switches to TimeThiefOne.
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_IntroRaven))
            {
                return new ActorId[] { ActorId.Raven };
            }
            else
            {
                return new ActorId[] { ActorId.TimeThiefOne };
            }
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.TimeThiefOne };
        }
    }
}
