/*
 * Monitors collecting obsidian, which DroedelDruid both gives and receives once the Delton help
 * quest has at least two completed conditions. Quest updates and completions both go to one
 * method. For this quest only, that method asks the druid's DroedelDruidDelton component to
 * activate the needed stones. Handlers are added in StartMonitor and removed in OnDestroy.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
 
 
public class CollectTheObsidianMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.VA2_CollectTheObsidian;
 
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
            // With 0 or 1 conditions done the quest is not offered; 2 or more make it assignable.
            return GameController.Story.QuestMan.NrCompletedConditions(QuestId.VA2_HelpDelton) >= 2;
        }
    }
 
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.DroedelDruid };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.DroedelDruid };
        }
    }
 
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnQuestUpdate(QuestMessageArgs args)
    {
        // Both the update and completion paths share one filter, so the stones refresh on every
        // progress step and on completion.
        UpdateObsidianIfNeeded(args.quest);
    }
 
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        UpdateObsidianIfNeeded(args.quest);
    }
 
    private void UpdateObsidianIfNeeded(Quest quest)
    {
        if (quest.Id != (int)AssociatedQuest) return;
 
        GameObject actorInstance = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DroedelDruid).ActorInstance;
 
        // Skips the stone update when the druid has no instance. Otherwise the instance is
        // expected to carry a DroedelDruidDelton component.
        if (actorInstance != null)
        {
            actorInstance.GetComponent<DroedelDruidDelton>().SetTheNeededStonesActive();
        }
 
    }
}
