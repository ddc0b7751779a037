/*
 * Tracks the invention quest, assignable after FindKeyEtcetera is completed, with MadameQ as
 * giver. Its MadeInvention condition is completed when the DesignFirestarter is held. That happens
 * in StartMonitor if the design is already in the backpack; otherwise it happens when the design
 * is collected later, which also plays a oneliner. Completion fires the "madeinvention" button
 * action.
 */
using Lornevel;
using Lornevel.Story;

internal class YourInventionMonitor : QuestMonitor
{
    public YourInventionMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA1_FindKeyEtcetera);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.MadameQ };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            BackPack bp = GameController.Story.BackPack;
            // Aras is the target until the pin code tablet is held. Then the drawing table is the
            // target while TurnStoneToFire is assigned and the firestarter design is not yet held;
            // otherwise there is no target.
            if (!bp.ContainsActorByObjectId(ActorId.PinCodeTablet))
            {
                return new ActorId[] { ActorId.Aras };
            }
            else if (QuestMan.IsAssigned(QuestId.PA4_TurnStoneToFire) && !bp.ContainsActorByObjectId(ActorId.DesignFirestarter))
            {
                return new ActorId[] { ActorId.DrawingTable };
            }
            else
            {
                return EmptyActorIdList;
            }
        }
    }

    public override void StartMonitor()
    {
        if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DesignFirestarter))
        {
            // No incoming save request exists at this point, so one is created and executed to
            // save the completion.
            StateSaveRequest ssr = new StateSaveRequest();
            CompleteQuest(ssr);
            ssr.Execute();
        }
        else
        {
            Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        }
    }

    protected void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.DesignFirestarter)
        {
            CompleteQuest(args.ssr);
            PlayerOneliners.SpeakOneliner("DesignFireStarter_0", 1.0f, true);
        }
    }

    private void CompleteQuest(StateSaveRequest ssr)
    {
        MonitoredQuest.CompleteCondition(QuestConditions.PA1_YourInvention.MadeInvention, ssr);
        Actions.PressedButtonAction("madeinvention");
    }
}
