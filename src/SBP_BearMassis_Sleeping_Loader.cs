/*
 * Sleeping Bear Massis sits at BearMassisSleepingSpawn in PlanetapieJismondi with
 * SB_NoOnelinersBehaviour, ready for the act 5 loader once the act exceeds 4.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_BearMassis_Sleeping_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get { return "SBP_BearMassis_StartAct5_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "BearMassisSleepingSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
