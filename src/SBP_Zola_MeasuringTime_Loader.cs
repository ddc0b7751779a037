/*
 * Keeps Zola at the ZolaMeasuringTime spawn in PlanetapieJangwa with an empty behaviour, ready for
 * the act 4 loader once the act exceeds 3.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_MeasuringTime_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_Zola_StartAct4_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.CurrentAct > 3; }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "ZolaMeasuringTime";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
