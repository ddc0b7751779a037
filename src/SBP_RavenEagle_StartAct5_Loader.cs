/*
 * Puts this actor at RavenEagleSpawn in the Metsa scene with an empty behaviour; because the ready
 * flag is a constant false, this state is final.
 */
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Fixed placement with no next state.
/// </summary>
public class SBP_RavenEagle_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "RavenEagleSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
