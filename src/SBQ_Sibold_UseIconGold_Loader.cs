/*
 * Waits for the player to use gold on Sibold. Clicking him repeats the QA5_SiboldGoud dialog.
 * Using Gold plays QA5_SiboldUseIconGold and removes one Gold. Once that item dialog has finished,
 * Sibold moves on to collecting leaves. The first loader offers the QA5_SiboldGoud dialog; this
 * loader then waits for the item itself.
 */
using Lornevel.Story;
/// <summary>
/// Provides a chance to interact with Sibold so the quest advances.
/// </summary>
public class SBQ_Sibold_UseIconGold_Loader : StoryBehaviourLoader
{
    #region Behaviours
    protected override bool ActiveInStory { get { return true; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SiboldUseIconGold); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Reuses the offer dialog from the gold-for-gold-foil loader as the click response.
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_SiboldGoud;
        myBehaviourParameters.HighlightOnStart = false;
        // A loader check is forced after the item is used, so the finished QA5_SiboldUseIconGold
        // dialog moves Sibold on.
        myBehaviourParameters.ForceLoaderOnItem = true;
        myBehaviourParameters.UseIconItem = ActorId.Gold;
        myBehaviourParameters.OnItemDialog = DialogNames.QA5_SiboldUseIconGold;
        // Queues the removal of one Gold when the item dialog runs.
        myBehaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.Gold);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_UseIconLeaves_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
