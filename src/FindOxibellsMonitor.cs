/*
 * Quest monitor whose only target is Flip.
 */
using Lornevel.Story;

public class FindOxibellsMonitor : QuestMonitor
{
    public FindOxibellsMonitor() { }

    public override ActorId[] Targets
    {
        get { return new[] { ActorId.Flip }; }
    }
}
