/*
 * At act 3 the Wolf stands at WolfShrineSpawn in PlanetapieJangwa with an empty behaviour, ready
 * for the quest-giving loader once PA3_ShowDesignTimeMachineToWolf is assigned.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Wolf_StartAct3_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_Wolf_GivesQuestTraceTimeMachine_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return QuestMan.IsAssigned(QuestId.PA3_ShowDesignTimeMachineToWolf); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "WolfShrineSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
