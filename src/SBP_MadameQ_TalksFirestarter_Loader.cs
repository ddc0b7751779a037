/*
 * Keeps MadameQ at the office spawn with no behaviour until the mysterious-object quest completes,
 * then hands over to her Wasilango-waiting loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_MadameQ_TalksFirestarter_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // The same quest moves Kosmon on in his firestarter-talk loader.
            return QuestMan.IsCompleted(QuestId.PA3_IdentifyMysteriousObject);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_MadameQ_WaitingForWasilangos_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQNavigatiaTalksFirestarterSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
