/*
 * At act 3 Zola stands at the ZolaMeasuringTime spawn in PlanetapieJangwa with an empty behaviour,
 * ready for the measuring-time loader once PA3_SearchKronmanHouse is assigned.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_StartAct3_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_Zola_MeasuringTime_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return QuestMan.IsAssigned(QuestId.PA3_SearchKronmanHouse); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "ZolaMeasuringTime";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
