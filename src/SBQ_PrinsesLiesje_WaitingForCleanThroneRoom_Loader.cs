using Lornevel.Story;

/// <summary>
/// Sets all properties that define that Liesje should wait for the throne room to be cleaned before continuing her dialog
/// </summary>
public class SBQ_PrinsesLiesje_WaitingForCleanThroneRoom_Loader : StoryBehaviourLoader
{
    #region Behaviours
    protected override bool ActiveInStory { get { return true; } }
    /// <summary>
    /// Completing the clean-throne quest is the only thing that moves Liesje on. Until then she
    /// keeps this throne-room setup on every load.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_CleanThrone); } }

    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieThroneRoom;
        psrActor.SpawnPoint = "PrinsesLiesjeSpawn";

        var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // A click starts the scrubbing-brush dialog. She is not highlighted on scene start, so she
        // does not call for attention while the cleaning is still pending.
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_LiesjeUseIconScrubbingBrush;
        myBehaviourParameters.HighlightOnStart = false;
    }

    public override void SetNextStoryState()
    {
        // The next loader is stored by nameof, so renaming that class keeps the saved value valid.
        // The state is saved at once, so a reload resumes at the cleaning-completed step.
        Actor.State.Loader = nameof(SBQ_PrinsesLiesje_CleaningCompleted_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
