/*
 * Sets Sibold as giver and target of the scrap-iron quest. It is assignable while the power-food
 * quest is assigned (assigned, not completed) and counts as completed when the quest manager
 * reports it done; no listeners are added.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Blocks inventory pickup until "Make powerfood" quest is assigned
/// </summary>
public class FindScrapIronMonitor : QuestMonitor {

    private static readonly QuestId AssociatedQuest = QuestId.QA2_FindScrapIron;

    public override bool IsCompleted {
        get {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable {
        get {
            return GameController.Story.QuestMan.IsAssigned(QuestId.QA2_MakePowerFood);
        }
    }

    public override ActorId[] Givers {
        get {
            return new ActorId[]{ ActorId.Sibold };
        }
    }

    public override ActorId[] Targets {
        get {
            return new ActorId[]{ ActorId.Sibold };
        }
    }

}
