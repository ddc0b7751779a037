/*
 * Fourth step of the leak chain. After Cement, Alfons takes sand through a quest-items receiver
 * rather than a single item use. The sand is tied to the VA5_CollectSand quest, with a feedback
 * dialog and a done dialog. The Sand condition and the checklist tick are applied as the
 * receiver's on-quest-completed actions. The Sand condition makes the loader ready and saves the
 * water loader as the next state.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Alfons_UseIconSand_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.GetQuest(QuestId.VA5_FixLeak).HasCompletedCondition(QuestConditions.VA5_FixLeak.Cement); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.GetQuest(QuestId.VA5_FixLeak).HasCompletedCondition(QuestConditions.VA5_FixLeak.Sand); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "AlfonsPanicSpawn";
        // This uses QuestItemsReceiverParameters instead of DefaultStoryBehaviourParameters, which
        // is why the actions sit on ActionsOnQuestCompleted rather than ActionsOnItem.
        QuestItemsReceiverParameters parameters = this.ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        parameters.OnClickDialog = DialogNames.VA5_AlfonsUseIconCement;
        // Links the receiver to VA5_CollectSand, a quest separate from VA5_FixLeak.
        parameters.QuestItem = QuestId.VA5_CollectSand;
        parameters.UseIconItem = ActorId.Sand;
        parameters.OnQuestCompleteDialog = DialogNames.VA5_AlfonsSandDone;
        parameters.FeedbackDialog = DialogNames.VA5_AlfonsSandFeedback;
        parameters.ActionsOnQuestCompleted.SetConditionsToComplete(QuestId.VA5_FixLeak, new string[] { QuestConditions.VA5_FixLeak.Sand });
        parameters.ActionsOnQuestCompleted.SetChecklistItems(ActorId.ListFixDamItems, new ActorId[] { ActorId.Sand }, null);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfons_UseIconWater_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
