/*
 * Antwan gives the waterproof suit quest after the recycle tools quest is completed. Collecting
 * the waterproof suit completes the quest's one condition.
 */
using Lornevel;
using Lornevel.Story;

public class GetWaterproofSuitMonitor : QuestMonitor
{

    public GetWaterproofSuitMonitor()
    {
    }
    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_GetRecycleTools);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.Antwan
            };
        }
    }

    private void Awake()
    {
        // Registered in Awake and removed in OnDestroy, so pickups are heard for as long as the
        // component lives.
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        ActorId actorId = args.actor.ActorId;
        // The check looks only at the item. The condition change goes through the collection
        // message's save request, so no separate request is made.
        if (actorId == ActorId.WaterproofSuit)
        {
            QuestMan.CompleteCondition(QuestId.AA3_GetWaterproofSuit, QuestConditions.AA3_GetWaterproofSuit.GotSuit, args.ssr);
        }
    }
}
