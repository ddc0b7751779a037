/*
 * Tracks the item-gathering stage of the Calypso bar plan by adding animal entries to the action
 * plan checklist. Awake subscribes to item-collected and quest-assigned messages, and OnDestroy
 * removes both. When this quest is assigned, items already in the backpack are credited at once.
 * After that, each mapped item collected while the quest is assigned credits its animal. Both
 * paths write through the save request carried by the message.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class ExecuteActionPlanCalypsoBarMonitor : QuestMonitor
{
    public static readonly ActorId[] ActionItems = new[] { ActorId.FrogBandProp, ActorId.HighPressureCleaner, ActorId.SubmarineCoffeeMaker, ActorId.Handkerchiefs, ActorId.PotatoesCrate };

    /// <summary>
    /// The keys are the five ActionItems, and each value is the animal whose checklist entry that
    /// item satisfies. For example, collecting the coffee maker credits Flip.
    /// </summary>
    static readonly Dictionary<ActorId, ActorId> _actionItemToAnimalMapping = new Dictionary<ActorId, ActorId>
    {
        { ActorId.FrogBandProp, ActorId.Flamingo },
        { ActorId.HighPressureCleaner, ActorId.QDog },
        { ActorId.SubmarineCoffeeMaker, ActorId.Flip },
        { ActorId.Handkerchiefs, ActorId.SeabearPascal },
        { ActorId.PotatoesCrate, ActorId.SeaCow }
    };

    public static readonly Dictionary<string,string> frogBandInstances = new Dictionary<string, string>
    {
        { InstanceIds.ContrabasFrog, "FrogContrabas" },
        { InstanceIds.BagpipeFrog, "FrogBagpipes" },
        { InstanceIds.TubaFrog, "FrogTuba" },
        { InstanceIds.Contrabas, "Contrabas" },
        { InstanceIds.Bagpipe, "Bagpipe" },
        { InstanceIds.Tuba, "Tuba" },
        { InstanceIds.Ghaita, "Ghaita" }
    };

    public ExecuteActionPlanCalypsoBarMonitor() { }

    public override bool IsAssignable
    {
        get { return QuestMan.IsCompleted(QuestId.AA3_DrawUpActionPlanCalypsoBar); }
    }

    public override ActorId[] Givers
    {
        get { return new[] { ActorId.CalypsoJack }; }
    }

    public override ActorId[] Targets
    {
        get
        {
            // Frog Kendrick and Calypso Jack are always targets. Norman is added only while the
            // potato crate is not yet in the backpack.
            var targetIds = new List<ActorId>() { ActorId.FrogKendrick, ActorId.CalypsoJack };
            if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PotatoesCrate))
                targetIds.Add(ActorId.Norman);
            return targetIds.ToArray();
        }
    }

    void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA3_ExecuteActionPlanCalypsoBar)
        {
            Actor actionPlan = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ActionPlanCalypso);
            // When the quest is assigned, this back-fills entries for the cleaner, coffee maker
            // and handkerchiefs if they are already held. Within this class, the frog band prop
            // and potato crate are credited only through OnItemCollected.
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.HighPressureCleaner))
                ActorState.EnsureItemOnChecklist(actionPlan, ActorId.QDog, args.ssr);
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SubmarineCoffeeMaker))
                ActorState.EnsureItemOnChecklist(actionPlan, ActorId.Flip, args.ssr);
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Handkerchiefs))
                ActorState.EnsureItemOnChecklist(actionPlan, ActorId.SeabearPascal, args.ssr);
        }
    }

    void OnItemCollected(ActorMessageArgs args)
    {
        // Items collected before the quest is assigned are ignored here. Three of them are picked
        // up later by the assignment handler.
        if (QuestMan.IsAssigned(QuestId.AA3_ExecuteActionPlanCalypsoBar) && _actionItemToAnimalMapping.ContainsKey(args.actor.ActorId))
        {
            Actor actionPlan = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ActionPlanCalypso);
            ActorState.EnsureItemOnChecklist(actionPlan, _actionItemToAnimalMapping[args.actor.ActorId], args.ssr);
        }
    }
}
