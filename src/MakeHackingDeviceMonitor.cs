/*
 * Becomes assignable when ActorId.TabletZola is carried, with Zola as giver. Lycia is the target
 * only after PA1_SwitchOnLycia completes, and before that there is none.
 */
using Lornevel.Story;

public class MakeHackingDeviceMonitor : QuestMonitor {

    public override bool IsAssignable => GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TabletZola);

    public override ActorId[] Givers => new[] { ActorId.Zola };

    public override ActorId[] Targets {
        get {
            if (QuestMan.IsCompleted(QuestId.PA1_SwitchOnLycia)) {
                return new[] { ActorId.Lycia };
            }
            return EmptyActorIdList;
        }
    }
}
