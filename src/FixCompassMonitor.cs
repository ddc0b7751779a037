/*
 * Declares the QA4_FixCompass quest without listeners: it becomes assignable once QA4_HelpKwoet is
 * completed, and Kwoet is both its giver and its target.
 */
using Lornevel;
using Lornevel.Story;

public class FixCompassMonitor : QuestMonitor
{
    public FixCompassMonitor()
    {
    }
    
    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_FixCompass); }
    }

    public override bool IsAssignable
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_HelpKwoet); }
    }

    public override ActorId[] Givers
    {
        get { return new ActorId[] { ActorId.Kwoet}; }
    }

    public override ActorId[] Targets
    {
        get { return new ActorId[] { ActorId.Kwoet}; }
    }
}
