/*
 * Parks AlienRudy in the corridor at AlienRudySpawn with no behaviour, and reports readiness for
 * the dream sleeper candidate loader once FindDreamSleepers is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_AlienRudy_InCorridor_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_AlienRudy_DreamSleeperCandidate_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA1_FindDreamSleepers); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "AlienRudySpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
