/*
 * Puts Alfie at the swamp spawn with VA4_AlfieGeeftMissieBlussen on click, highlighted until that
 * dialog runs, and attaches SBV_Alfie_HasSetAHouseOnFire. When at least one VA4_HelpAlfieWand
 * condition is complete, the actor moves to SBV_Alfie_HasBleachedCrocodile_Loader and its state is
 * saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Alfie_HasSetAHouseOnFire_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // The threshold is one here and two in the next loader, so each completed condition moves
        // Alfie one step forward.
        get { return GameController.Story.QuestMan.NrCompletedConditions(QuestId.VA4_HelpAlfieWand) >= 1; }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnAlfieWand";

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.OnClickDialog = DialogNames.VA4_AlfieGeeftMissieBlussen;
        param.HighlightOnStart = true;
        param.DisableHighlightOnDialog = true;
        Actor.State.CurrentBehaviour = "SBV_Alfie_HasSetAHouseOnFire";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfie_HasBleachedCrocodile_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
