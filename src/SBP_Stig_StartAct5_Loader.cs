/*
 * Keeps the actor at StigSpawn in Metsa; readiness uses IsAssigned, so the goodbye state becomes
 * due as soon as PA5_SayGoodbye is given, the same condition the Raven and Morten states check.
 */
using Lornevel.Story;
using System;
using UnityEngine;


/// <summary>
/// Moves to SayGoodbye once PA5_SayGoodbye is assigned.
/// </summary>
public class SBP_Stig_StartAct5_Loader : StoryBehaviourLoader
{

    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA5_SayGoodbye); } }
    protected override string NextStoryStateLoader { get { return "SBP_Stig_SayGoodbye_Loader"; } }


    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "StigSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
