/*
 * Completes PA1_GetTabletZola's GotTablet condition on the first pickup of ActorId.TabletZola.
 */
using Lornevel;
using Lornevel.Story;

public class GetTabletZolaMonitor : QuestMonitor {

    public override void StartMonitor() {
        base.StartMonitor();
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy() {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args) {
        if (args.actor.ActorId == ActorId.TabletZola) {
            // The quest is named explicitly through QuestMan instead of going through
            // MonitoredQuest.
            QuestMan.CompleteCondition(QuestId.PA1_GetTabletZola, QuestConditions.PA1_GetTabletZola.GotTablet, args.ssr);
            // Unsubscribing right after the match means later item pickups no longer reach this
            // handler.
            Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        }
    }
}
