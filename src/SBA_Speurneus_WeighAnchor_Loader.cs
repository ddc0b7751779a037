/*
 * Places Speurneus at a reading spawn in the scene named by KosmonOfficeSceneName with no
 * behaviour. It reports ready for the beach-party loader once the weigh-anchor quest completes,
 * the same quest Sibold's start loader waits on.
 */
using UnityEngine;

public class SBA_Speurneus_WeighAnchor_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Speurneus_BeachParty_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA1_WeighAnchor); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SpeurneusNavigatiaReadingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
