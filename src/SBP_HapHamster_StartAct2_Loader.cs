/*
 * Places Hap at HapHamsterCookingSpawn in the Refectorium scene with no behaviour. When CurrentAct
 * goes above 2, it hands over to SBP_HapHamster_StartAct3_Loader, whose class name the string must
 * match exactly.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_HapHamster_StartAct2_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_HapHamster_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // move to next storystateloader as soon as hap is with other villagers
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion
}
