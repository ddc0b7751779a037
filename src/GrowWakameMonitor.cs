/*
 * Completes the grown-wakame condition of the wakame quest when wakame is collected.
 */
using Lornevel.Story;

public class GrowWakameMonitor : QuestMonitor
{

    public GrowWakameMonitor()
    {
    }

    private void Awake()
    {
        Lornevel.Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.Wakame)
        {
            // Uses the collection message's save request, so no separate request is created here.
            QuestMan.CompleteCondition(QuestId.AA3_GrowWakame, QuestConditions.AA3_GrowWakame.GrownWakame, args.ssr);
        }
    }
}
