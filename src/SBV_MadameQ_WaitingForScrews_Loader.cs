/*
 * Madame Q receives the screws for VA2_FindTheScrews through quest-item receiver parameters.
 * ActiveInStory and IsReadyForNextBehaviour are exact opposites, so the loader is active until
 * that quest completes and ready from then on, when the bellows-working loader is saved.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
public class SBV_MadameQ_WaitingForScrews_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA2_FindTheScrews); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_FindTheScrews); }
    }

    public override void SetActiveStoryState()
    {
        // Once the screws quest is completed, she idles at the same office spawn instead of taking
        // items.
        if (!ActiveInStory)
        {
            // start state
            Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
            Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";
            Actor.State.CurrentBehaviour = "SB_MadameQ_Idle";
            return;
        }
        
        // start state
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";

        // Configures the receiver with the quest, the Screw use icon and three dialogs: one for
        // the click, one for feedback and one for quest completion.
        var parameters = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        parameters.QuestItem = QuestId.VA2_FindTheScrews;
        parameters.OnQuestCompleteDialog = DialogNames.VA2_MQUseIconVijzen;
        parameters.UseIconItem = ActorId.Screw;
        parameters.OnClickDialog = DialogNames.VA2_MQGeeftMissieVijzen;
        parameters.FeedbackDialog = DialogNames.VA2_MQFeedbackVijzen;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WorkingOnBellows_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
