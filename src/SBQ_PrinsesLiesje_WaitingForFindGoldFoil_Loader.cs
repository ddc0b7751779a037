/*
 * Places Liesje in the throne room while the gold foil search is running, and leaves her there
 * until the QA5_FindGoldFoil quest is complete. Clicking her replays the
 * QA5_LiesjeGeeftMissieBladgoud dialog, and she is not highlighted on start. Once the quest is
 * complete, SetNextStoryState switches her to the throne-sitting loader and saves her state.
 */
using Lornevel.Story;

/// <summary>
/// Sets all properties that define that Liesje should wait for gold foil to be found
/// </summary>
public class SBQ_PrinsesLiesje_WaitingForFindGoldFoil_Loader : StoryBehaviourLoader
{
    #region Behaviours
    protected override bool ActiveInStory { get { return true; } }
    /// <summary>
    /// Sibold's gold-foil loaders only activate while this same quest is assigned, so completing it
    /// ends both sides of the exchange.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_FindGoldFoil); } }

    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieThroneRoom;
        psrActor.SpawnPoint = "PrinsesLiesjeSpawn";

        var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        myBehaviourParameters.HighlightOnStart = false;
        // ForceLoader is set as the evaluation method after the dialog, so finishing the dialog
        // gets the loader state looked at again.
        myBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_LiesjeGeeftMissieBladgoud;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_PrinsesLiesje_SittingOnThrone_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
