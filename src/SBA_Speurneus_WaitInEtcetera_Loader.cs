/*
 * Moves Speurneus into the scene named by EtceteraSceneName with no spawn point or behaviour until
 * the protect-crew quest completes. It changes his prefab when handing over to the weigh-anchor
 * loader.
 */
using UnityEngine;

public class SBA_Speurneus_WaitInEtcetera_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Speurneus_WeighAnchor_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA1_ProtectCrew); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState ()
    {
        // The prefab is changed before the base call, so the new prefab is already in the state
        // when the base moves on.
        Actor.State.Prefab = "sp0rn0s";
        base.SetNextStoryState();
    }
}
