/*
 * Places the actor at its Jangwa spawn with no behaviour, and it never reports ready.
 */
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_RainbowSerpent_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "RainbowSerpentSpawn";

        Actor.State.CurrentBehaviour = String.Empty;

        // Uses oneliner group 0 before act 6 and group 1 from act 6 on; for example, act 5 gives
        // 0.
        Actor.State.OnelinerGroup = GameController.Story.CurrentAct < 6 ? 0 : 1;
    }
}
