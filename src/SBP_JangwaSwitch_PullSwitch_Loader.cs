/*
 * Places the Jangwa switch at JangwaSwitchSpawn with SBP_JangwaSwitch_PullSwitch as its behaviour.
 * Once the saved flag read through SBP_JangwaSwitch_PullSwitch.Pulled is true, it moves to
 * SBP_JangwaSwitch_Pulled_Loader.
 */
using UnityEngine;

public class SBP_JangwaSwitch_PullSwitch_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_JangwaSwitch_Pulled_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return SBP_JangwaSwitch_PullSwitch.Pulled; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "JangwaSwitchSpawn";
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.CurrentBehaviour = "SBP_JangwaSwitch_PullSwitch";
    }
    #endregion
}
