/*
 * Final Stig state: moves the actor within Metsa from StigSpawn to StigGoodbyeSpawn, clears its
 * behaviour, and never reports ready for another state.
 */
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Terminal goodbye state; it never reports ready.
/// </summary>
public class SBP_Stig_SayGoodbye_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "StigGoodbyeSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
