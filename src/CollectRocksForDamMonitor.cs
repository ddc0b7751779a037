/*
 * Monitors collecting rocks for the dam, with Alfons as both giver and target. When the rocks
 * quest is assigned, Albert's loader is made to re-evaluate. The listener lives from StartMonitor
 * until OnDestroy.
 */
using Lornevel;
using Lornevel.Story;
 
public class CollectRocksForDamMonitor : QuestMonitor
{
    public override bool IsAssignable
    {
        get
        {
            // Uses >=, so act 3 itself already makes the quest assignable.
            return GameController.Story.CurrentAct >= 3;
        }
    }
    
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
 
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.Alfons };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.Alfons };
        }
    }
 
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.VA3_CollectRocksForDam) return;
        GameController.Story.ActorMan.FindActorByObjectId(ActorId.Albert).ForceLoaderCheck();
    }
}
