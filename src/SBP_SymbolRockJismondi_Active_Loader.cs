/*
 * Keeps the symbol rock at SymbolJismondiEntranceSpawn in PlanetapieJangwa with the active
 * behaviour until its clicked flag is set, then clears scene, spawn and behaviour;
 * IsReadyForNextBehaviour returns false in every case.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockJismondi_Active_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory {
        get { return !SBP_SymbolRockJismondi_Active.SymbolHasBeenClicked; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return false; }
    }

    public override void SetActiveStoryState() {
        if (ActiveInStory) {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "SymbolJismondiEntranceSpawn";
            Actor.State.CurrentBehaviour = "SBP_SymbolRockJismondi_Active";
        } else {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
