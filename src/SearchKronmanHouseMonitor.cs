/*
 * Handles the house search, assignable after a given queen dialog, with Kosmon as giver and a
 * navigation dummy at the house as target. From Awake until the DesignTimeTravelMachine is
 * collected, it listens for collected items. That pickup completes the SearchedHouse condition and
 * plays a player oneliner.
 */
using Lornevel;
using Lornevel.Story;

public class SearchKronmanHouseMonitor : QuestMonitor
{
    private static readonly string foundDesignTimeTravelMachineOneliner = "DesignTimeTravelMachine_0";

    public SearchKronmanHouseMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_QueenViennaTalksMortenAndElov);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Kosmon };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.MortenHouseNavDummy };
        }
    }

    protected void Awake()
    {
        // Subscribing in Awake means the listener does not depend on StartMonitor being called.
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    protected void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.DesignTimeTravelMachine)
        {
            Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
            // The condition goes into the save request that came with the collection message
            // rather than into a new one.
            QuestMan.CompleteCondition(QuestId.PA3_SearchKronmanHouse, QuestConditions.PA3_SearchKronmanHouse.SearchedHouse, args.ssr);
            PlayerOneliners.SpeakOneliner(foundDesignTimeTravelMachineOneliner, 1.0f, true);
        }
    }
}
