/*
 * Waits for the player to use gold on Sibold for the molar wheel. Clicking him replays the motor
 * part dialog. Using Gold plays QA5_SiboldUseIconGoldMolarwheel, removes one Gold and forces a
 * loader check. Once that dialog has finished, Sibold moves on to the molar wheel pieces loader.
 */
using Lornevel.Story;
/// <summary>
/// Provides a chance to interact with Sibold so the quest advances.
/// </summary>
public class SBQ_Sibold_UseIconGoldMolarwheel_Loader : StoryBehaviourLoader
{
    #region Behaviours


    protected override bool ActiveInStory { get { return true; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SiboldUseIconGoldMolarwheel); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // The click dialog is the same one as in the motor part loader, so tapping Sibold repeats
        // his request.
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_SiboldMotorOnderdeel;
        myBehaviourParameters.HighlightOnStart = false;
        // With ForceLoaderOnItem set, using the item triggers a loader check, so the finished item
        // dialog advances Sibold without a further click.
        myBehaviourParameters.ForceLoaderOnItem = true;
        myBehaviourParameters.UseIconItem = ActorId.Gold;
        myBehaviourParameters.OnItemDialog = DialogNames.QA5_SiboldUseIconGoldMolarwheel;
        // Queues the removal of one Gold when the item dialog runs.
        myBehaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.Gold);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_UseIconKieswielen_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
