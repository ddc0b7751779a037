/*
 * Keeps the actor out of every scene until StopArmyTimeThievesMonitor.TriggeredStandoff is set,
 * and then places it at the Jismondi entrance-origin spawn. It moves on to
 * SBP_Morten_FinalStandoff_Loader once PA5_StopArmyTimeThieves is assigned. Awake and OnDestroy
 * add and remove SuddenMortenSpawn for the monitor's final-standoff message. That handler ignores
 * its argument and only forces a re-initialisation.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;


public class SBP_Morten_WaitingForFinalStandoff_Loader : StoryBehaviourLoader
{

    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA5_StopArmyTimeThieves); } }
    protected override string NextStoryStateLoader { get { return "SBP_Morten_FinalStandoff_Loader"; } }


    public override void SetActiveStoryState()
    {
        // The flag is read every time this runs. The final-standoff loader uses this same scene
        // and spawn point while its quest is open, so the handoff does not move the actor.
        if(StopArmyTimeThievesMonitor.TriggeredStandoff)
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
            Actor.State.SpawnPoint = "MortenEtranceOriginSpawn";
        }
        else
        {

            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
        }

        Actor.State.CurrentBehaviour = String.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<StopArmyTimeThievesMonitor.FinalStandoffArgs>(StopArmyTimeThievesMonitor.finalStandoffTriggered, SuddenMortenSpawn);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<StopArmyTimeThievesMonitor.FinalStandoffArgs>(StopArmyTimeThievesMonitor.finalStandoffTriggered, SuddenMortenSpawn);
    }

    private void SuddenMortenSpawn(StopArmyTimeThievesMonitor.FinalStandoffArgs arg1)
    {
        Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
    }
}
