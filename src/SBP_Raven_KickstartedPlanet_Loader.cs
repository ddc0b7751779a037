/*
 * Second of the three Raven states shown here: it keeps the actor at the Jismondi entrance spawn
 * with no behaviour, and once PA5_SayGoodbye is assigned it names the goodbye loader as next.
 */
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Waits at the Jismondi entrance until PA5_SayGoodbye is assigned.
/// </summary>
public class SBP_Raven_KickstartedPlanet_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA5_SayGoodbye); } }
    protected override string NextStoryStateLoader { get { return "SBP_Raven_SayGoodbye_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "RavenEtranceOriginSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
