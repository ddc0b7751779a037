/*
 * Assignable once the wolf-raven symbol rock has been clicked, with Zola as giver and
 * WolfRavenGate as the only target.
 */
using Lornevel.Story;

public class OpenGateMetsaShrineMonitor : QuestMonitor {

    public override bool IsAssignable => SBP_SymbolRockWolfRaven_Active.SymbolHasBeenClicked;

    public override ActorId[] Givers => new[] { ActorId.Zola };

    public override ActorId[] Targets => new[] { ActorId.WolfRavenGate };
}
