/*
 * Third Spybond state, after the design dialog: the actor keeps the spawn point name used by the
 * two earlier states, but in the PlanetapieOfficeSpybond scene, until PA3_IdentifyMysteriousObject
 * is completed, then moves to WaitingForWasilangos.
 */
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Moves on once PA3_IdentifyMysteriousObject is completed.
/// </summary>
public class SBP_Spybond_FirestarterConstructionBusy_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA3_IdentifyMysteriousObject); } }
    protected override string NextStoryStateLoader { get { return "SBP_Spybond_WaitingForWasilangos_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieOfficeSpybond;
        Actor.State.SpawnPoint = "SpybondNavigatiaTalksFirestarterSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
