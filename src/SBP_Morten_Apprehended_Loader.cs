/*
 * Places the actor at a fixed spawn point in the PlanetapieMetsaOrigin scene with no behaviour,
 * and it never reports ready, so no loader follows it.
 */
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Morten_Apprehended_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaOrigin;
        Actor.State.SpawnPoint = "MortenCapturedSpawn";
        Actor.State.CurrentBehaviour = String.Empty;
    }
}
