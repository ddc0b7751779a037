/*
 * Sets Magdel as both giver and target of the lost-animals quest. The quest becomes assignable
 * once the story passes act 1 and counts as completed when the quest manager reports it done; no
 * listeners are added.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Block inventory until "find lost animals" quest is completed
/// </summary>
public class FindLostAnimalsMonitor : QuestMonitor {

    private static readonly QuestId AssociatedQuest = QuestId.QA2_FindLostAnimals;

    public override bool IsCompleted {
        get {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable {
        get {
            return GameController.Story.CurrentAct > 1;
        }
    }

    public override ActorId[] Givers {
        get {
            return new ActorId[]{ ActorId.Magdel };
        }
    }

    public override ActorId[] Targets {
        get {
            return new ActorId[]{ ActorId.Magdel };
        }
    }

}
