/*
 * Places the actor at its spawn in the Metsa Cyrimex school scene with no behaviour, and it never
 * reports ready.
 */
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Owl_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
        Actor.State.SpawnPoint = "OwlSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
