/*
 * Keeps Alfie in the swamp as a receiver for the VA1_SearchLaundry quest items; it is always
 * active. Completing that quest plays the proper-mission dialog and assigns VA1_WashLaundry. That
 * assignment is the readiness signal for switching to the washed-clothes loader.
 */
using Lornevel.Story;

public class SBV_Alfie_WaitingForClothes_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // This becomes true through ActionsOnQuestCompleted below, which assigns this quest when
        // the items are handed in.
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_WashLaundry); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnPointAlfie";

        var param = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        param.QuestItem = QuestId.VA1_SearchLaundry;
        param.OnQuestCompleteDialog = DialogNames.VA1_AlfieGeeftMissieProper;
        param.ActionsOnQuestCompleted.AddQuestToAssign(QuestId.VA1_WashLaundry);

        param.UseIconItem = ActorId.DirtyClothes;
        param.OnClickDialog = DialogNames.VA1_AlfieGeeftMissieWas;
        param.FeedbackDialog = DialogNames.VA1_AlfieFeedbackWas;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfie_WaitingForWashedClothes_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
