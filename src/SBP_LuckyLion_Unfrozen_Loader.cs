/*
 * Places the unfrozen lion at its Jismondi spawn with no behaviour and waits for the fire-hoop
 * quest to be assigned. A QuestAssigned listener lives from Awake to OnDestroy. It forces a loader
 * check when that quest is assigned, so the switch to the fire-giving loader happens immediately.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_LuckyLion_Unfrozen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get{ return "SBP_LuckyLion_WantsToGiveYouFire_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            // Assignment, not completion, is enough to move on.
            return QuestMan.IsAssigned(QuestId.PA4_MakeFireHoopAndStage); 
        }
    }

    public override void SetActiveStoryState()
    { 
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "LuckyLionSpawn";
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
        if (args.quest.Id == (int)QuestId.PA4_MakeFireHoopAndStage)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
