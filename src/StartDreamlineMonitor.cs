/*
 * Names the Dreamline control panel as the quest's single target and overrides nothing else.
 */
using Lornevel.Story;

public class StartDreamlineMonitor : QuestMonitor
{
    public StartDreamlineMonitor()
    {
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.DreamlineControlPanel };
        }
    }
}
