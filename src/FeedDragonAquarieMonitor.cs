/*
 * Maintains the feed-the-dragon checklist as items are picked up. StartMonitor subscribes to
 * item-collected messages, and OnDestroy unsubscribes. Collecting the meat or the chilimonade
 * ensures its entry on the ListFeedDragon checklist. The list itself is discarded when the quest
 * completes.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class FeedDragonAquarieMonitor : QuestMonitor
{
    static readonly List<ActorId> ItemsToCollect = new List<ActorId> { ActorId.MeatForDragon, ActorId.Chilimonade };

    static readonly ActorId Checklist = ActorId.ListFeedDragon;

    public FeedDragonAquarieMonitor() { }

    public override ActorId[] Targets
    {
        get
        {
            // HapHamster is a target only while the meat is neither held nor already given. Once
            // either is true, only the baby dragon remains.
            bool completed = MonitoredQuest.HasCompletedCondition(QuestConditions.AA1_FeedDragonAquarie.GaveMeat);
            bool inBackPack = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.MeatForDragon);
            if (!inBackPack && !completed)
                return new[] { ActorId.HapHamster, ActorId.DragonBaby };
            return new[] { ActorId.DragonBaby };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted { get { return new[] { ActorId.ListFeedDragon }; } }

    public override void StartMonitor()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    void OnItemCollected(ActorMessageArgs args)
    {
        ActorId actorId = args.actor.ActorId;
        if (ItemsToCollect.Contains(actorId))
        {
            Actor checklistActor = GameController.Story.ActorMan.FindActorByObjectId(Checklist);
            ActorState.EnsureItemOnChecklist(checklistActor, actorId, args.ssr);
        }
        else if (actorId == Checklist)
        {
            Actor checklistActor = GameController.Story.ActorMan.FindActorByObjectId(Checklist);
            for (int index = 0; index < ItemsToCollect.Count; index++)
            {
                if (GameController.Story.BackPack.ContainsActorByObjectId(ItemsToCollect[index]))
                    ActorState.EnsureItemOnChecklist(checklistActor, ItemsToCollect[index], args.ssr);
            }
        }
    }
}
