/*
 * Keeps Aballon at the tower exterior waiting for the fireproof suit. Handing over FireProofSuit
 * completes the SuitVerified condition. Once VA4_GetFireproofSuit is complete, the actor moves to
 * SBV_Aballon_Travelling_Loader and its state is saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Aballon_AcceptingFireSuit_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetFireproofSuit); }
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
        param.OnItemDialog = DialogNames.VA4_AballonUseIconVuurbestendigPak;
        param.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_GetFireproofSuit, QuestConditions.VA4_GetFireproofSuit.SuitVerified);
        // Forces a loader check after the item actions run, so IsReadyForNextBehaviour sees the
        // completion made by ActionsOnItem at once.
        param.ForceLoaderOnItem = true;
        
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aballon_Travelling_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
