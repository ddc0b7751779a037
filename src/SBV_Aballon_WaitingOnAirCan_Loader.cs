/*
 * Waits at the tower exterior for the air can. Using AirCan removes it, completes the Aircan
 * condition of VA4_MakeCastleFlySafely and assigns VA4_GetFireproofSuit. When that quest is
 * complete, the actor moves to SBV_Aballon_WaitingOnSuitIdentified_Loader and its state is saved.
 */
using Lornevel.Story;

public class SBV_Aballon_WaitingOnAirCan_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Readiness is checked on the whole quest. Its Balloons condition was completed earlier by
        // SBV_Aballon_WaitingOnBalloons_Loader.
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_MakeCastleFlySafely); }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "AballonSpawn";
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.OnClickDialog = DialogNames.VA4_AballonUseIconGigaballonnen;
        param.UseIconItem = ActorId.AirCan;

        param.OnItemDialog = DialogNames.VA4_AballonUseIconLuchtflesEnMissiePak;
        param.ActionsOnItem.AddItemToRemove(ActorId.AirCan);
        param.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_MakeCastleFlySafely, QuestConditions.VA4_MakeCastleFlySafely.Aircan);
        param.ActionsOnItem.AddQuestToAssign(QuestId.VA4_GetFireproofSuit);

    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aballon_WaitingOnSuitIdentified_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
