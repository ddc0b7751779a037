/*
 * Places the lion in Jismondi. Until the fire-giving dialog has finished, it sets up a highlighted
 * default behaviour whose click dialog gives the LuckyFire item. After that dialog the actor has
 * no behaviour. The hand-over to the waiting-for-water loader waits for the water-bag quest to be
 * assigned. A QuestAssigned listener forces a loader check at that moment instead of waiting for
 * another evaluation.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_LuckyLion_WantsToGiveYouFire_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get{ return "SBP_LuckyLion_WaitingForWater_Loader"; } }

    public override bool IsReadyForNextBehaviour // the story does not yet implement this specific behaviour for this character. Instead, another behaviour is started
    {
        get{        
            // Gated on the next quest's assignment, not on this dialog, so the lion can sit idle
            // between them.
            return QuestMan.IsAssigned(QuestId.PA4_DistributeWaterBags);
        }
    }
    
        
    protected override bool ActiveInStory
    {
        get{
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_LuckyGivesFire);
        }
    }

    public override void SetActiveStoryState()
    {   
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "LuckyLionSpawn";
        
        // Once the dialog has finished, a rerun of this setup clears the behaviour instead of
        // offering the fire again.
        if(ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            
            parameters.OnClickDialog = DialogNames.PA4_LuckyGivesFire;
            
            parameters.HighlightOnStart = true;
            // The highlight shows from the start and is switched off once the dialog begins.
            parameters.DisableHighlightOnDialog = true;
            
            // LuckyFire is given only once, when the click dialog runs.
            parameters.ActionsOnDialog.AddItemToGive(ActorId.LuckyFire);

            // Requests a loader evaluation after the dialog, which then sees the finished dialog.
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        } else {
            Actor.State.CurrentBehaviour = string.Empty;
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
        // Only this quest id triggers the check; every other assignment is ignored.
        if (args.quest.Id == (int)QuestId.PA4_DistributeWaterBags)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
