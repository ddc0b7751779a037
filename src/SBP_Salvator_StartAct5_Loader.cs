/*
 * Places the actor at its Jangwa spawn with no behaviour and a fixed oneliner group of 1 in every
 * act. It never reports ready.
 */
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Salvator_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "SalvatorSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
        Actor.State.OnelinerGroup = 1;
    }
}
