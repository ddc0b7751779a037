/*
 * Inactive symbol rock: DoInit does nothing, and a click in range speaks GateClosed_0.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockJismondi_Inactive : StoryBehaviour {
    protected override void DoInit() {}

    protected override void OnClickInRange() {
        PlayerOneliners.SpeakOneliner("GateClosed_0", 1f, true);
    }
}
