/*
 * Holds this actor at the Lycia spawn in Ndoto Koloni with no behaviour until PA3_ConvinceKosmon
 * is completed; it sits between the Act 5 start state and the Jismondi entrance state in the
 * Speurneus chain.
 */
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Moves to AtEntranceOrigin once PA3_ConvinceKosmon is completed.
/// </summary>
public class SBP_Speurneus_ConvinceKosmon_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA3_ConvinceKosmon); } }

    protected override string NextStoryStateLoader { get { return "SBP_Speurneus_AtEntranceOrigin_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SpeurneusLyciaSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
