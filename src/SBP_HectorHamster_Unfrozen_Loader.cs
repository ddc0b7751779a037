/*
 * Places the unfrozen Hector at HectorHamsterSpawn in Jangwa with no behaviour. When CurrentAct
 * goes above 2, it hands over to SBP_HectorHamster_StartAct3_Loader, whose class name the string
 * must match.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_HectorHamster_Unfrozen_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_HectorHamster_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // move to next storystateloader as soon as hector is with other villagers
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "HectorHamsterSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion
}
