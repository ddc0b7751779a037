/*
 * Points the bamboo quest at Albert. When that quest is assigned, it makes Alfons' loader
 * re-evaluate. The listener is added in StartMonitor and removed in OnDestroy.
 */
using Lornevel;
using Lornevel.Story;
 
public class CollectBambooForDamMonitor : QuestMonitor
{
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.Albert };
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
 
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.VA3_CollectBambooForDam) return;
        GameController.Story.ActorMan.FindActorByObjectId(ActorId.Alfons).ForceLoaderCheck();
    }
}
