/*
 * Sets up the lion in Jismondi to receive a water bag. While the use-item dialog is unfinished, a
 * default story behaviour plays a click dialog, and it plays an item dialog when the bag is used
 * on it. That item action removes the bag and completes the lion condition of the distribution
 * quest. Once that dialog has finished, the actor has no behaviour. The move to the sleeping
 * loader reads the gatekeeper's static WentToSleep flag, and the fall-asleep message forces
 * reinitialisation.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
//Use waterbag behaviour for horse and lion
public class SBP_LuckyLion_WaitingForWater_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get{ return "SBP_LuckyLion_Sleeping_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            // This loader only reads this static flag; it never sets it.
            return SBP_BearMassis_Gatekeeper.WentToSleep;
        }
    }
    
    protected override bool ActiveInStory
    {
        get{
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_LuckyLionUseIconWaterbag);
        }
    }

    public override void SetActiveStoryState()
    {   
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "LuckyLionSpawn";
        
        // Keyed on the item dialog, so clicking alone never ends this stage.
        if(ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            
            parameters.UseIconItem = ActorId.Waterbag;
            parameters.OnClickDialog = DialogNames.PA4_LuckyLionOnClickWaterbag;
            parameters.OnItemDialog = DialogNames.PA4_LuckyLionUseIconWaterbag;
            
            // The bag is removed only on item use, not on a plain click.
            parameters.ActionsOnItem.AddItemToRemove(ActorId.Waterbag);
            
            // Completes only the Lion condition; the horse's loader completes the Horse condition
            // of the same quest.
            parameters.ActionsOnItem.SetConditionToComplete(QuestId.PA4_DistributeWaterBags, QuestConditions.PA4_DistributeWaterBags.Lion);
            
            // A loader evaluation after the dialog lets the finished item dialog switch the setup
            // to the else branch.
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        } else {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
    
    private void Awake()
    {
        Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }
    
    private void OnDestroy ()
    {
        Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
    }
    
    private void OnFellAsleep()
    {
        // Reinitialises so the WentToSleep flag is read afresh.
        Actor.ForceInitialize();
    }
}
