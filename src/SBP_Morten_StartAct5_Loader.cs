/*
 * Clears the actor's scene and spawn point so it is placed nowhere, with no behaviour. It becomes
 * ready for SBP_Morten_WaitingForFinalStandoff_Loader once PA3_ConvinceKosmon is completed.
 */
using Lornevel.Story;
using System;
using UnityEngine;


public class SBP_Morten_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA3_ConvinceKosmon); } }

    protected override string NextStoryStateLoader { get { return "SBP_Morten_WaitingForFinalStandoff_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
