/*
 * Places the actor at the getting-apprehended spawn in Jismondi with no behaviour. It names
 * SBP_Morten_Apprehended_Loader as next, and becomes ready as soon as PA5_SayGoodbye is assigned
 * rather than completed.
 */
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Morten_GettingApprehended_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA5_SayGoodbye); } }
    protected override string NextStoryStateLoader { get { return "SBP_Morten_Apprehended_Loader"; } }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "MortenGettingApprehendedSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
