/*
 * Keeps Aballon at the tower exterior responding to the fireproof suit until VA4_WinFireTest is
 * complete. The actor then moves to SBV_Aballon_AcceptingFireSuit_Loader and its state is saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Aballon_WaitingOnSuitTested_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_WinFireTest); }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "AballonSpawn";
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.OnClickDialog = DialogNames.VA4_AballonUseIconLuchtflesEnMissiePak;

        param.UseIconItem = ActorId.FireProofSuit;
        // Using the suit only plays this dialog. No ActionsOnItem are added, so the suit stays in
        // the backpack and no quest changes.
        param.OnItemDialog = DialogNames.VA4_AballonUseIconPakNietBewezen;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aballon_AcceptingFireSuit_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
