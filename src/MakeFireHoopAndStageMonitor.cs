/*
 * Keeps the FireHoopAndStageList checklist in step with the backpack while the five fire-hoop
 * items are gathered, and lists that checklist as discardable when the quest completes.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;


public class MakeFireHoopAndStageMonitor : QuestMonitor {
    /// <summary>
    /// These are the five items tracked on the checklist. Collecting any one of them, or the
    /// checklist itself, triggers a full reconciliation.
    /// </summary>
    private readonly List<ActorId> Items = new List<ActorId> {
        ActorId.LuckyFire,
        ActorId.Twig,
        ActorId.CottonCloth,
        ActorId.HippoStage,
        ActorId.RedCloth
    };

    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo);

    public override ActorId[] Givers => new[] { ActorId.CircusMouse };

    public override ActorId[] Targets => new[] { ActorId.CircusMouse };

    public override ActorId[] DiscardableItemsOnQuestCompleted => new[] { ActorId.FireHoopAndStageList };

    public override void StartMonitor() {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy() {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args) {
        ActorId actorID = args.actor.ActorId;
        // Collecting the checklist also triggers reconciliation, so items picked up before the
        // checklist get ticked once it arrives.
        if (Items.Contains(actorID) || args.actor.ActorId == ActorId.FireHoopAndStageList) {
            Actor checklistActor = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.FireHoopAndStageList);
            // Without a checklist in the backpack nothing is recorded, and the items will be
            // caught up later by the checklist pickup.
            if (checklistActor != null) {
                foreach (ActorId id in Items) {
                    if (GameController.Story.BackPack.ContainsActorByObjectId(id)) {
                        // Every carried item is passed on each time, not just the one just
                        // collected. For example, holding Twig and RedCloth when CottonCloth is
                        // picked up ensures all three are recorded.
                        ActorState.EnsureItemOnChecklist(checklistActor, id, args.ssr);
                    }
                }
            }
        }
    }
}
