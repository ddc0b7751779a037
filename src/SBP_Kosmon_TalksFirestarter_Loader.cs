/*
 * Keeps Kosmon at the same office spawn with no behaviour until the mysterious-object quest
 * completes, then hands over to the loader that gives the Wasilango mission.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Kosmon_TalksFirestarter_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // SBP_FireStarterUnderConstruction completes a condition of this quest when
            // construction finishes.
            return QuestMan.IsCompleted(QuestId.PA3_IdentifyMysteriousObject);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Kosmon_GivesMissionGetWasilangos_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "KosmonNavigatiaTalksFirestarterSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
