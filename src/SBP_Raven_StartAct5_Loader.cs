/*
 * First Raven state: keeps the actor at RavenSpawn in Metsa with no behaviour until
 * PA3_AcceleratePlanet is completed, then names the Jismondi entrance state as next.
 */
using Lornevel.Story;
using System;
using UnityEngine;


/// <summary>
/// Moves to KickstartedPlanet once PA3_AcceleratePlanet is completed.
/// </summary>
public class SBP_Raven_StartAct5_Loader : StoryBehaviourLoader
{

    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA3_AcceleratePlanet); } }
    /// <summary>
    /// Equals the class name SBP_Raven_KickstartedPlanet_Loader, so the two must be renamed
    /// together.
    /// </summary>
    protected override string NextStoryStateLoader { get { return "SBP_Raven_KickstartedPlanet_Loader"; } }


    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "RavenSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
