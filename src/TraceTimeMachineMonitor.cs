/*
 * Gives the time machine as the only target once the story's current act is 4 or later, and no
 * target in acts up to 3.
 */
using Lornevel.Story;

internal class TraceTimeMachineMonitor : QuestMonitor
{
    public TraceTimeMachineMonitor()
    {
    }

    public override ActorId[] Targets
    {
        get
        {
            if (GameController.Story.CurrentAct > 3)
            {
                return new ActorId[] { ActorId.TimeMachine };
            }
            else
            {
                return EmptyActorIdList;
            }
        }
    }
}
