/*
 * Places the actor at its Cyrimex school spawn with no behaviour and never reports ready. The
 * oneliner group is 0 before act 6 and 1 from act 6 on.
 */
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Spybond_AllDone_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = "SpybondSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
        Actor.State.OnelinerGroup = GameController.Story.CurrentAct < 6 ? 0 : 1;
    }
}
