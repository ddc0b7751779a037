using UnityEngine;
using Lornevel;
using Lornevel.Story;
/// <summary>
/// This behaviour instantiaty a standard behaviour.
/// </summary>  
public class SBP_MadameQ_StartAct4_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Next state asks for the time machine design.
    /// </summary>
    protected override string NextStoryStateLoader { get { return "SBP_MadameQ_WantsToSeeTheDesignTimeTravelMachine_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            // Advances when the destroy-machine quest is assigned.
            return QuestMan.IsAssigned(QuestId.PA4_DestroyTimeTravelMachine); 
        }
    }
    
    public override void SetActiveStoryState()
    {         
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "MadameQSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
    
    private void OnDestroy ()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_DestroyTimeTravelMachine)
        {
            // Only makes the loader check again when that quest arrives.
            Actor.ForceLoaderCheck();
        }
    }
}
