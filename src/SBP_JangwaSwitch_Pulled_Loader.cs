/*
 * Holds the pulled switch at JangwaSwitchSpawn in Jangwa with no behaviour.
 * IsReadyForNextBehaviour returns a fixed false, and no next loader name is given.
 */
using UnityEngine;

public class SBP_JangwaSwitch_Pulled_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    public override bool IsReadyForNextBehaviour
    {
        // move to next storystateloader when acts change
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "JangwaSwitchSpawn";
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion
}
