 
/*
 * Monitors fixing Aras's invention, a quest Aras gives and receives once the story is past act 4.
 * StartMonitor subscribes to quest completions only if this quest is not already done. The handler
 * makes the Naftoflex actor's loader re-evaluate when this quest completes.
 */
using Lornevel;
using Lornevel.Story;
 
 
public class FixInventionArasMonitor : QuestMonitor
{
    public static readonly QuestId AssociatedQuest = QuestId.VA5_FixInventionAras;
 
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }
 
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.CurrentAct > 4;
        }
    }
 
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.Aras };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.Aras };
        }
    }
 
    public override void StartMonitor()
    {
        // If the quest is already completed on load, no listener is added, so the Naftoflex
        // recheck runs only for a completion seen during play.
        if (IsCompleted)
            return;
 
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)AssociatedQuest)
            return;
 
        GameController.Story.ActorMan.FindActorByObjectId(ActorId.Naftoflex).ForceLoaderCheck();
    }
}
