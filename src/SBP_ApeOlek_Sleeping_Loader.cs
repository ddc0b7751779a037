/*
 * Sleeping Ape Olek sits at ApeOlekSleepingSpawn in PlanetapieJismondi with
 * SB_NoOnelinersBehaviour, ready for the act 5 loader once the act exceeds 4.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_ApeOlek_Sleeping_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_ApeOlek_StartAct5_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "ApeOlekSleepingSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
