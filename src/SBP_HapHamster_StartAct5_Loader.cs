/*
 * Puts this actor at a cooking spawn in one scene with no behaviour; readiness is constant false
 * and no next loader is named.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_HapHamster_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
