/*
 * Assignable while PA1_MakeHackingDevice is assigned, with Sara as giver and Aras as target. The
 * dream machine blueprint is listed as discardable on completion.
 */
using Lornevel.Story;

public class MakeDreamMachineMonitor : QuestMonitor {

    public override bool IsAssignable => QuestMan.IsAssigned(QuestId.PA1_MakeHackingDevice);

    public override ActorId[] Givers => new[] { ActorId.Sara };

    public override ActorId[] Targets => new[] { ActorId.Aras };

    public override ActorId[] DiscardableItemsOnQuestCompleted {
        get { return new[] { ActorId.BlueprintDreamMachine }; }
    }
}
