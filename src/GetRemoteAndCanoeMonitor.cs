/*
 * Selma gives the remote and canoe quest while the Micky and Kwicky homecoming quest is assigned,
 * and she is also its target. While the monitor runs, it listens for collected items and has the
 * player speak a one-liner when the remote or the canoe is picked up.
 */
using Lornevel;
using Lornevel.Story;

public class GetRemoteAndCanoeMonitor : QuestMonitor
{
    public GetRemoteAndCanoeMonitor()
    {
    }

    public override bool IsAssignable
    {
        get { return QuestMan.IsAssigned(QuestId.AA4_GetMickyAndKwickyHome); }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.Selma
            };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Selma };
        }
    }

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
        // Only these two items trigger a line, each with its own one-liner key. Nothing here
        // completes a quest condition.
        if (args.actor.ActorId == ActorId.Remote)
        {
            PlayerOneliners.SpeakOneliner("AA4_FindRemote");
        }
        else if (args.actor.ActorId == ActorId.Canoe)
        {
            PlayerOneliners.SpeakOneliner("AA4_FindCanoe");
        }
    }
}
