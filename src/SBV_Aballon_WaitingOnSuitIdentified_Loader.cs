/*
 * Puts Aballon at the tower exterior under SBV_Aballon_WaitingOnSuitIdentified until the backpack
 * holds a FireProofSuit. The actor then moves to SBV_Aballon_WaitingOnSuitTested_Loader and its
 * state is saved.
 */
using Lornevel.Story;

public class SBV_Aballon_WaitingOnSuitIdentified_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Checks the backpack, not a quest, so how the suit arrived does not matter.
        // FireProofSuitUnidentified is a different id and does not count.
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.FireProofSuit); }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "AballonSpawn";
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.OnClickDialog = DialogNames.VA4_AballonUseIconLuchtflesEnMissiePak;
        Actor.State.CurrentBehaviour = "SBV_Aballon_WaitingOnSuitIdentified";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aballon_WaitingOnSuitTested_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
