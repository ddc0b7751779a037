/*
 * Describes QA3_HelpPrincess through properties alone: it becomes assignable once QA3_SavePrincess
 * is completed, and PrinsesLiesje is both giver and target. No message listeners are added.
 */
using Lornevel;
using Lornevel.Story;

public class HelpPrincessMonitor : QuestMonitor
{
    public static readonly QuestId AssociatedQuest = QuestId.QA3_HelpPrincess;

    #region QUEST_MONITOR_PROPERTIES

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override bool IsAssignable
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA3_SavePrincess); }
    }

    public override ActorId[] Givers
    {
        get { return new ActorId[] { ActorId.PrinsesLiesje}; }
    }

    public override ActorId[] Targets
    {
        get { return new ActorId[] { ActorId.PrinsesLiesje}; }
    }
    #endregion
}
