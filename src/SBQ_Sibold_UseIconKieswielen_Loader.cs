/*
 * Makes Sibold a receiver of MolarWheelPart items for the QA5_CollectLastEnginePartPieces quest,
 * using QuestItemsReceiverParameters instead of the default parameters. It sets three dialogs: one
 * for a click, one for feedback and one for when the quest is complete. Once that quest is
 * complete, Sibold moves to the loader where he makes the last engine part.
 */
using Lornevel.Story;
/// <summary>
/// Provides a chance to interact with Sibold so the quest advances, and to see the playerbubble you have an item to use.
/// </summary>
public class SBQ_Sibold_UseIconKieswielen_Loader : StoryBehaviourLoader
{
    #region Behaviours
    protected override bool ActiveInStory { get { return true; } }
    /// <summary>
    /// Readiness follows the quest's completion, not a dialog, so the number of pieces needed is
    /// set by the quest and not here.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_CollectLastEnginePartPieces); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        // A different parameter type from the other Sibold loaders, so its QuestItem and
        // FeedbackDialog fields come into use.
        var myBehaviourParameters = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        myBehaviourParameters.QuestItem = QuestId.QA5_CollectLastEnginePartPieces;
        myBehaviourParameters.UseIconItem = ActorId.MolarWheelPart;

        // The click dialog is the one from the gold-for-molar-wheel step.
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_SiboldUseIconGoldMolarwheel;
        myBehaviourParameters.FeedbackDialog = DialogNames.QA5_SiboldUseIconMolarwheelFeedback;
        myBehaviourParameters.OnQuestCompleteDialog = DialogNames.QA5_SiboldUseIconMolarwheelDone;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_MakingLastEnginePart_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
