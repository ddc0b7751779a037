/*
 * Using the clock item activates the pendulum's dial.
 */
using Lornevel.Story;

public class SBQ_Pendulum_WaitingForClock : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        GetComponent<KnightPendulum>().ActivateDial();
    }
}
