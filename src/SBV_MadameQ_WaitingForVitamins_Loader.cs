/*
 * Madame Q is always active in her office and collects vitamins for VA2_CureMadameQ through
 * quest-item receiver parameters. Once that quest completes, the loader is ready and
 * SetNextStoryState saves the wants-screws loader.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_MadameQ_WaitingForVitamins_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }
    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_CureMadameQ); }
    }

    public override void SetActiveStoryState()
    {
        // start state
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";
        
        // There is no idle branch because ActiveInStory always returns true, so the receiver is
        // set up on every load.
        var parameters = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        parameters.QuestItem = QuestId.VA2_CureMadameQ;
        parameters.OnQuestCompleteDialog = DialogNames.VA2_MQUseIconVitaminen;
        parameters.UseIconItem = ActorId.Vitamines;
        parameters.OnClickDialog = DialogNames.VA2_MQGeeftMissieVitaminen;
        parameters.FeedbackDialog = DialogNames.VA2_MQFeedbackVitaminen;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WantsScrews_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
