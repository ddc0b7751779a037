using Lornevel;
using Lornevel.Story;

/// <summary>
/// Block certain items until some quests are completed.
/// </summary>
public class FeedDragonMonitor : QuestMonitor {

    //so we can block item look up
    public override bool IsCompleted {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_FeedDragon); }
    }

    //so we can block item look up
    public override bool IsAssignable {
        // Available from act 4 onward, including every later act.
        get { return GameController.Story.CurrentAct >= 4; }
    }

    public override ActorId[] Givers {
        get {
            return new ActorId[]{ ActorId.Dragon };
        }
    }

    public override ActorId[] Targets {
        get {
            return new ActorId[]{ ActorId.Dragon };
        }
    }
}
