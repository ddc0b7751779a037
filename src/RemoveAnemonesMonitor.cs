/*
 * Advances the monitored quest by one condition for every anemone collected, and marks anemones as
 * discardable when the quest completes.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class RemoveAnemonesMonitor : QuestMonitor
{
    public RemoveAnemonesMonitor()
    {
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new[] {ActorId.Anemone};
        }
    }

    private void Awake()
    {
        // Subscribes here rather than in StartMonitor, and OnDestroy removes the same handler.
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.Anemone)
            MonitoredQuest.CompleteNextCondition(args.ssr);
    }
}
