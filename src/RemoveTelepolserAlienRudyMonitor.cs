/*
 * Assignable after act 2 while PA2_AnalyseWasilango is assigned. AlienRudy is always the final
 * target, paired with the next unfinished step.
 */
using Lornevel.Story;

public class RemoveTelepolserAlienRudyMonitor : QuestMonitor {

    public override bool IsAssignable => GameController.Story.CurrentAct > 2 && GameController.Story.QuestMan.IsAssigned(QuestId.PA2_AnalyseWasilango);

    public override ActorId[] Givers => new[] { ActorId.AlienRudy };

    public override ActorId[] Targets {
        get {
            // The steps are checked in order: Sara's dialog, then the design, then the finished
            // ray. For example, with the dialog done and the design carried but no WasilangoRay,
            // the result is { WasilangoRayUnderConstruction, AlienRudy }.
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_SaraTalksAlienRudyTelepolser)) {
                return new[] { ActorId.Sara, ActorId.AlienRudy };
            }

            BackPack backpack = GameController.Story.BackPack;
            if (!backpack.ContainsActorByObjectId(ActorId.DesignWasilangoRay)) {
                return new[] { ActorId.DrawingTable, ActorId.AlienRudy };
            }

            if (!backpack.ContainsActorByObjectId(ActorId.WasilangoRay)) {
                return new[] { ActorId.WasilangoRayUnderConstruction, ActorId.AlienRudy };
            }

            return new[] { ActorId.AlienRudy };
        }
    }
}
