/*
 * Monitors curing Madame Q, who gives and receives the quest once the Melvin help quest is
 * completed. When this quest completes, the handler fires the CuredMadameQ button action.
 * Completions of other quests are ignored.
 */
using Lornevel;
using Lornevel.Story;
 
 
 
public class CureMadameQMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_CureMadameQ);
        }
    }
 
    public override bool IsAssignable
    {
        get
        {
            // Part of a chain: FeedVernaMonitor in turn requires this quest to be completed.
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_HelpMelvin);
        }
    }
 
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.MadameQ };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.MadameQ };
        }
    }
 
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.VA2_CureMadameQ) return;
        Actions.PressedButtonAction("CuredMadameQ");
    }
}
