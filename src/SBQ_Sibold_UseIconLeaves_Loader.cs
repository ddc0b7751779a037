/*
 * Makes Sibold a receiver of Leaf items for the QA5_CollectLeaves quest, set up through
 * QuestItemsReceiverParameters. It assigns a click dialog, a feedback dialog and a quest-complete
 * dialog. When the quest is complete, Sibold moves to the gold leaf making loader, whose behaviour
 * runs a timed work animation.
 */
using Lornevel.Story;
/// <summary>
/// Provides a chance to interact with Sibold so the quest advances, and to see the playerbubble you have an item to use.
/// </summary>
public class SBQ_Sibold_UseIconLeaves_Loader : StoryBehaviourLoader
{
    #region Behaviours


    protected override bool ActiveInStory { get { return true; } }
    /// <summary>
    /// Driven by quest completion, so how many leaves are needed is not set in this loader.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_CollectLeaves); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        var myBehaviourParameters = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        myBehaviourParameters.QuestItem = QuestId.QA5_CollectLeaves;
        myBehaviourParameters.UseIconItem = ActorId.Leaf;

        // The click dialog is the one from the gold step that comes before this one.
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_SiboldUseIconGold;
        myBehaviourParameters.FeedbackDialog = DialogNames.QA5_SiboldUseIconLeavesFeedback;
        // Set as the dialog for when QA5_CollectLeaves is complete.
        myBehaviourParameters.OnQuestCompleteDialog = DialogNames.QA5_SiboldUseIconLeavesDone;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_MakingGoldLeaves_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
