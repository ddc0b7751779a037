/*
 * Places the actor at its Ndoto Koloni spawn with no behaviour. It names
 * SBP_Spybond_KickstartedPlanet_Loader as next once PA2_ReturnOriginalFire is completed.
 */
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Spybond_ConvinceKosmon_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA2_ReturnOriginalFire); } }

    protected override string NextStoryStateLoader { get { return "SBP_Spybond_KickstartedPlanet_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SpybondLyciaSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
