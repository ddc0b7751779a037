/*
 * Waits at the tower exterior for giant balloons. Handing over GiantBalloons removes them and
 * completes the Balloons condition of VA4_MakeCastleFlySafely. Readiness checks only that one
 * condition, not the whole quest. The actor then moves to SBV_Aballon_WaitingOnAirCan_Loader,
 * which handles the rest of the same quest, and its state is saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Aballon_WaitingOnBalloons_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA4_MakeCastleFlySafely);
            return quest.HasCompletedCondition(QuestConditions.VA4_MakeCastleFlySafely.Balloons);
        }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "AballonSpawn";
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // The click dialog repeats the completion dialog of SBV_Aballon_WaitForKnights_Loader.
        param.OnClickDialog = DialogNames.VA4_AballonUseIconRiddersEnMissie;

        param.UseIconItem = ActorId.GiantBalloons;
        param.OnItemDialog = DialogNames.VA4_AballonUseIconGigaballonnen;
        param.ActionsOnItem.AddItemToRemove(ActorId.GiantBalloons);
        param.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_MakeCastleFlySafely, QuestConditions.VA4_MakeCastleFlySafely.Balloons);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aballon_WaitingOnAirCan_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
