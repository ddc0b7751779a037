/*
 * Places Madame Q in the PlanetapieOfficeSpybond scene to receive the time-machine design. Until
 * the use-item dialog finishes, clicking plays one dialog, and using the design plays another and
 * removes the design. After that, a behaviour is still applied, and clicking replays the use-item
 * dialog. The hand-over waits for the original-fire stone quest to be assigned. A QuestAssigned
 * listener reinitialises the actor at that point.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;


public class SBP_MadameQ_WantsToSeeTheDesignTimeTravelMachine_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get{ return "SBP_MadameQ_WantsYouToFindAScrewDriver_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            // Assignment of a later quest, not completion of this exchange, moves on to the
            // screwdriver loader.
            return QuestMan.IsAssigned(QuestId.PA4_FindStoneOriginalFire);
        }
    }
    
    protected override bool ActiveInStory
    {
        get{
            // Keyed on the item dialog, so clicking alone keeps this stage active.
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_MQUseIconDesignTimeTravelMachine);
        }
    }

    public override void SetActiveStoryState()
    {    
        Actor.State.CurrentScene = GlobalNames.PlanetapieOfficeSpybond;
        Actor.State.SpawnPoint = "MadameQSpawn";
        
        if(ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            
            // Only the design item is accepted as the use-icon item here.
            parameters.UseIconItem = ActorId.DesignTimeTravelMachine;
            parameters.OnClickDialog = DialogNames.PA4_MQOnClickDesignTimeTravelMachine;
            parameters.OnItemDialog = DialogNames.PA4_MQUseIconDesignTimeTravelMachine;
            
            // Removes the design only when it is used on her, not on a plain click.
            parameters.ActionsOnItem.AddItemToRemove(ActorId.DesignTimeTravelMachine);
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        } else {
            // Unlike the other loaders, the finished branch still applies a behaviour, so she
            // stays clickable.
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            // Reuses the item dialog as the click dialog, so after the hand-over a click replays
            // it.
            parameters.OnClickDialog = DialogNames.PA4_MQUseIconDesignTimeTravelMachine;
        }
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
        // Reacts only to this quest; other assignments leave the actor as is.
        if (args.quest.Id == (int)QuestId.PA4_FindStoneOriginalFire)
        {
            // Reinitialises rather than a plain loader check, so the state is rebuilt when the
            // stone quest appears.
            Actor.ForceInitialize();
        }
    }
}
