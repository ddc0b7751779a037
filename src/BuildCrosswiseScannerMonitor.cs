/*
 * The quest becomes assignable when the Wasilango actor is in the backpack and the analyse quest
 * is assigned. After StartMonitor subscribes to item collection, each relevant pickup marks every
 * scanner part found in the backpack on the checklist item, adding the change to the message's
 * save request. OnDestroy removes the same listener.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Directs the actor to give the quest
/// </summary>
public class BuildCrosswiseScannerMonitor : QuestMonitor
{
    public override bool IsAssignable => GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Wasilango) && 
                                  QuestMan.IsAssigned(QuestId.PA2_AnalyseWasilango);

    public override ActorId[] Givers => new[] {ActorId.Lycia};

    public override ActorId[] DiscardableItemsOnQuestCompleted => new[] {ActorId.CrosswiseScannerList};

    public override void StartMonitor()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        var objectId = args.actor.ActorId;

        // Only the three parts and the checklist itself trigger an update; other pickups are
        // ignored.
        if (objectId == ActorId.Scanner || objectId == ActorId.LockableBox || objectId == ActorId.MicroscopeLens ||
            objectId == ActorId.CrosswiseScannerList)
        {
            //update the checklist
            var actor = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.CrosswiseScannerList);
            
            // Without the checklist in the backpack there is nothing to mark.
            if (actor != null)
            {
                // All three parts are checked against the backpack, not just the item just
                // collected, so earlier pickups are marked too.
                if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Scanner))
                    ActorState.EnsureItemOnChecklist(actor, ActorId.Scanner, args.ssr);
                
                if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.LockableBox))
                    ActorState.EnsureItemOnChecklist(actor, ActorId.LockableBox, args.ssr);
                
                if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.MicroscopeLens))
                    ActorState.EnsureItemOnChecklist(actor, ActorId.MicroscopeLens, args.ssr);
            }
        }
    }
}
