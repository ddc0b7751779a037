/*
 * Quest monitor whose only target is Speurneus.
 */
using Lornevel.Story;

public class FindArcticSuitSpeurneusMonitor : QuestMonitor
{
    public FindArcticSuitSpeurneusMonitor() { }

    public override ActorId[] Targets
    {
        get { return new[] { ActorId.Speurneus }; }
    }
}
