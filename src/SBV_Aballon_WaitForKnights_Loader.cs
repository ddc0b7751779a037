/*
 * Waits at the tower exterior while CorridorKnight items are used on Aballon for
 * VA4_ReinforceCastle, using quest-item receiver parameters. These parameters have a separate
 * feedback dialog and a separate completion dialog. On completion, VA4_MakeCastleFlySafely is
 * assigned. Once VA4_ReinforceCastle is complete, the actor moves to
 * SBV_Aballon_WaitingOnBalloons_Loader and its state is saved.
 */
using Lornevel.Story;

public class SBV_Aballon_WaitForKnights_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_ReinforceCastle); }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "AballonSpawn";
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;

        QuestItemsReceiverParameters param = ApplyBehaviourParameters<QuestItemsReceiverParameters>();
        // Clicks during the wait reuse the dialog from SBV_Aballon_ReinforceCastle_Loader.
        param.OnClickDialog = DialogNames.VA4_AballonGeeftMissieKasteel;
        param.QuestItem = QuestId.VA4_ReinforceCastle;
        param.UseIconItem = ActorId.CorridorKnight;
        param.FeedbackDialog = DialogNames.VA4_AballonFeedbackRidder;
        param.OnQuestCompleteDialog = DialogNames.VA4_AballonUseIconRiddersEnMissie;
        param.ActionsOnQuestCompleted.AddQuestToAssign(QuestId.VA4_MakeCastleFlySafely);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aballon_WaitingOnBalloons_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
