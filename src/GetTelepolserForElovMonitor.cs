/*
 * Targets MadameQ until the Telepolser is in the backpack, and Elov after that. Assignability
 * follows PA2_OpenGateMetsaShrine being assigned, and Speurneus is the giver.
 */
using Lornevel.Story;

public class GetTelepolserForElovMonitor : QuestMonitor {

    public override bool IsAssignable => QuestMan.IsAssigned(QuestId.PA2_OpenGateMetsaShrine);

    public override ActorId[] Givers => new[] { ActorId.Speurneus };

    public override ActorId[] Targets {
        get {
            if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Telepolser)) {
                return new[] { ActorId.MadameQ };
            }
            return new[] { ActorId.Elov };
        }
    }
}
