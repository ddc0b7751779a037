/*
 * Has Verna in the lava village collect gluestones for VA3_BakeGluestones through quest-item
 * receiver parameters until that quest is complete. After that, her behaviour is cleared. Once the
 * story reaches act 4, the actor moves to SBV_Verna_SugarBeans_Loader and its state is saved.
 */
using Lornevel;
using Lornevel.Story;
using System;

public class SBV_Verna_WaitingForGluestones_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA3_BakeGluestones); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct >= 4; }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "VernaSpawn";

        // Scene and spawn are set before this check, so Verna is still placed in the village after
        // the quest is done.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = String.Empty;
            return;
        }

        QuestItemsReceiverParameters param = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        param.OnClickDialog = DialogNames.VA3_VernaUseIconVuurpepertaart;
        param.QuestItem = QuestId.VA3_BakeGluestones;
        param.UseIconItem = ActorId.Gluestone;
        param.FeedbackDialog = DialogNames.VA3_VernaOnvoldoendeLijmstenen;
        param.OnQuestCompleteDialog = DialogNames.VA3_VernaUseIconLijmstenen;
        
        var quest = GameController.Story.QuestMan.GetQuest(QuestId.VA3_BakeGluestones);
        var numberOfConditions = quest.NbConditions;
        // Adds one BakedGluestone reward for each quest condition. A quest with three conditions
        // gives three; with no conditions the loop adds no reward.
        for (var i = 0; i < numberOfConditions; i++)
        {
            param.ActionsOnQuestCompleted.AddItemToGive(ActorId.BakedGluestone, true);
        }
       
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Verna_SugarBeans_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
