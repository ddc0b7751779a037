/*
 * Places the actor asleep in Jismondi, with a behaviour named for suppressing oneliners. Once the
 * act is above 4 (for example act 5), it hands over to the act 5 loader.
 */
using UnityEngine;

public class SBP_ZebraLuc_Sleeping_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_ZebraLuc_StartAct5_Loader"; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 4; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "ZebraLucSleepingSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
