/*
 * Assignable while PA3_AcceleratePlanet is assigned. The Original Fire is always a target, and
 * after PA3_GarbageTruck it is joined by one next step.
 */
using Lornevel.Story;
using System.Collections.Generic;

public class KeepFireBurningMonitor : QuestMonitor {
    public override bool IsAssignable => GameController.Story.QuestMan.IsAssigned(QuestId.PA3_AcceleratePlanet);

    public override ActorId[] Givers => new[] { ActorId.Raven };

    public override ActorId[] Targets {
        get {
            List<ActorId> targets = new List<ActorId> {
                ActorId.OriginalFire
            };
            // Without the Eldur blueprint, MadameQ is added. With the blueprint but no Eldur,
            // Mortar is added. With both, only OriginalFire remains, for example { OriginalFire }.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.PA3_GarbageTruck)) {
                BackPack backpack = GameController.Story.BackPack;
                if (!backpack.ContainsActorByObjectId(ActorId.BlueprintEldur)) {
                    targets.Add(ActorId.MadameQ); 
                } else if (!backpack.ContainsActorByObjectId(ActorId.Eldur)) {
                    targets.Add(ActorId.Mortar);
                }
            }
            return targets.ToArray();
        }
    }
}
