using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// This behaviour instantiaty a standard behaviour.
/// </summary>  
public class SBP_LuckyLion_StartAct4_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// The lion moves on to the unfrozen state, not straight to act 5.
    /// </summary>
    protected override string NextStoryStateLoader { get { return "SBP_LuckyLion_Unfrozen_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            // Frozen until the second time thief is dismantled.
            return QuestMan.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo); 
        }
    }
    
    public override void SetActiveStoryState()
    { 
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "LuckyLionFrozenSpawn";
        Actor.State.CurrentBehaviour = "SBP_FrozenBehaviour";
    }
    
    /// <summary>
    /// The listener lives from Awake to OnDestroy.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
    
    private void OnDestroy ()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
    
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_DismantleTimeThiefTwo)
        {
            // Reinitialises at once so the lion thaws in the running scene.
            Actor.ForceInitialize();
        }
    }
}
