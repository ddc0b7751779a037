/*
 * Last of the Raven states shown; it moves the actor back to the Metsa scene at the goodbye spawn,
 * with no behaviour and no further handoff.
 */
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Terminal goodbye state; it never reports ready.
/// </summary>
public class SBP_Raven_SayGoodbye_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "RavenGoodbyeSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
