/*
 * At act 4 Aras stands at ArasDreamMachineSpawn in PlanetapieNdotoKoloni with an empty behaviour,
 * ready for the act 5 loader once the act exceeds 4.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Aras_StartAct4_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_Aras_StartAct5_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ArasDreamMachineSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
