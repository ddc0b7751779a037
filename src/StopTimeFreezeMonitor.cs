/*
 * Reports the time-freeze quest, assignable after FindSara is completed, with Zola as giver. From
 * StartMonitor until the monitor is destroyed, it listens for collected items. Each time
 * TabletZola is collected, the player speaks the DesignTimeThieves oneliner.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class StopTimeFreezeMonitor : QuestMonitor
{
    public StopTimeFreezeMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA1_FindSara);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Zola };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    protected void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.TabletZola)
        {
            PlayerOneliners.SpeakOneliner("DesignTimeThieves", 2, 1.0f, true);
        }
    }
}
