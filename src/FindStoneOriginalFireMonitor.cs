/*
 * Completes the monitored quest's Found condition once ActorId.StoneOriginalFire is in the
 * backpack. The quest becomes assignable when NotebookGreenStone is carried, and Elov is both
 * giver and target.
 */
using Lornevel;
using Lornevel.Story;

public class FindStoneOriginalFireMonitor : QuestMonitor {
    public override bool IsAssignable => GameController.Story.BackPack.ContainsActorByObjectId(ActorId.NotebookGreenStone);

    public override ActorId[] Givers => new[] { ActorId.Elov };

    public override ActorId[] Targets => new[] { ActorId.Elov };

    public override void StartMonitor() {
        // If the stone is already held at start, the condition is completed immediately with a new
        // save request that is executed here. Otherwise the monitor waits for ItemCollected.
        if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.StoneOriginalFire)) {
            StateSaveRequest ssr = new StateSaveRequest();
            CompleteQuest(ssr);
            ssr.Execute();
        } else {
            Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        }
    }

    private void OnDestroy() {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    /// <summary>
    /// Any other collected item is ignored. The message's own save request is reused so completion
    /// is saved with the pickup.
    /// </summary>
    private void OnItemCollected(ActorMessageArgs args) {
        if (args.actor.ActorId == ActorId.StoneOriginalFire) {
            CompleteQuest(args.ssr);
        }
    }

    private void CompleteQuest(StateSaveRequest ssr) {
        MonitoredQuest.CompleteCondition(QuestConditions.PA4_FindStoneOriginalFire.Found, ssr);
    }
}
