/*
 * Puts Alien Rudy at AlienRudySpawn in PlanetapieJismondi with an empty behaviour and is ready to
 * hand over to SBP_AlienRudy_StartAct5_Loader once the act exceeds 4.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_EndAct4_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_AlienRudy_StartAct5_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "AlienRudySpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
