/*
 * Names Wolf as the quest's single target; no other quest state is overridden.
 */
using Lornevel.Story;

public class ShowDesignTimeMachineToWolfMonitor : QuestMonitor
{
    public ShowDesignTimeMachineToWolfMonitor()
    {
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Wolf };
        }
    }
}
