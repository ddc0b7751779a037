/*
 * Counts fuel stones toward the petrol quest given by Kosmon, completing one condition per stone
 * collected. Once the fuel-making quest is done, it closes all remaining conditions. StartMonitor
 * also handles a save in which that quest was already completed, using its own state save request.
 */
using Lornevel;
using Lornevel.Story;
 
public class CollectPetrolMonitor : QuestMonitor
{
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.Kosmon };
        }
    }
 
    public override void StartMonitor()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
 
        // Catches up on load: if fuel was already made, all open conditions are completed and the
        // result is written immediately.
        if (QuestMan.IsCompleted(QuestId.VA5_MakeFuel))
        {
            StateSaveRequest ssr = new StateSaveRequest();
            CompleteQuest(ssr);
            ssr.Execute();
        }
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.FuelStone)
        {
            MonitoredQuest.CompleteNextCondition(args.ssr);
        }
    }
 
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Completion of the fuel quest also closes every remaining condition.
        if (args.quest.Id == (int)QuestId.VA5_MakeFuel)
            CompleteQuest(args.ssr);
    }
 
    private void CompleteQuest(StateSaveRequest ssr)
    {
        // Passes the current count of uncompleted conditions, so a quest with 2 left has both
        // completed in this one call.
        MonitoredQuest.CompleteNextCondition(MonitoredQuest.NbUncompletedConditions, ssr);
    }
}
