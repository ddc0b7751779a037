/*
 * Assignable from act 3 onward, with MetsaLycia as giver. Monocle is targeted until the APBs have
 * been given, and after that there is no target.
 */
using Lornevel.Story;

public class RestoreTimelineMonitor : QuestMonitor {

    public override bool IsAssignable => GameController.Story.CurrentAct > 2;

    public override ActorId[] Givers => new[] { ActorId.MetsaLycia };

    public override ActorId[] Targets {
        get {
            if (!SBP_Monocle_MakesAPBMorten_Loader.GaveAPBs) {
                return new[] { ActorId.Monocle };
            }
            return EmptyActorIdList;
        }
    }
}
