/*
 * Places the unfrozen horse at its Jismondi spawn with no behaviour and waits for the water-bag
 * quest to be assigned. A QuestAssigned listener lives from Awake to OnDestroy. It forces a loader
 * check the moment that quest is assigned, so the switch to the waiting-for-water loader happens
 * without waiting for another evaluation.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_HorseVictoria_Unfrozen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get{ return "SBP_HorseVictoria_WaitingForWater_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            return QuestMan.IsAssigned(QuestId.PA4_DistributeWaterBags);
        }
    }

    public override void SetActiveStoryState()
    { 
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "HorseVictoriaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
    
    private void OnDestroy ()
    {
        // Unsubscribes so the messenger no longer calls into a destroyed component.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Only this quest id triggers the check; every other assignment is ignored.
        if (args.quest.Id == (int)QuestId.PA4_DistributeWaterBags)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
