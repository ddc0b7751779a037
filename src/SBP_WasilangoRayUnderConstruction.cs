/*
 * Supplies the shared under-construction base with four needed parts, five wasilangos and
 * WasilangoRay as the finished prop; the fields are public static so the loader can test
 * completion without an instance.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_WasilangoRayUnderConstruction : SBP_WasilangoFueledInventionUnderConstruction {
    public static readonly ActorId[] parts = new ActorId[] {
        ActorId.GardenHose,
        ActorId.SprayGun,
        ActorId.Tank,
        ActorId.XRayGlass
    };
    public static readonly int nbWasilangosNeeded = 5;

    protected override ActorId[] NeededParts {
        get { return parts; }
    }

    protected override int NbWasilangosNeeded {
        get { return nbWasilangosNeeded; }
    }

    protected override ActorId CompletedProp {
        get { return ActorId.WasilangoRay; }
    }
}
