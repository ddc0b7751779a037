/*
 * Puts this actor at the throne spawn in the Metsa Cyrimex school scene each time the state is
 * applied, with an empty behaviour, and never hands off.
 */
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Fixed placement; there is no next state.
/// </summary>
public class SBP_QueenVienna_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
        Actor.State.SpawnPoint = "QueenViennaThroneSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
