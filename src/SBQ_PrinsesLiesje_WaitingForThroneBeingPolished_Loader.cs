using Lornevel.Story;

/// <summary>
/// Sets all properties that define that Liesje should wait for the throne to be polished before giving further hints
/// </summary>
public class SBQ_PrinsesLiesje_WaitingForThroneBeingPolished_Loader : StoryBehaviourLoader
{
    #region Behaviours
    protected override bool ActiveInStory { get { return true; } }
    /// <summary>
    /// She advances once the polish-throne quest is completed.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_PolishThrone); } }

    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieThroneRoom;
        psrActor.SpawnPoint = "PrinsesLiesjeSpawn";

        var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // She gives the throne mission. The next step, GiveMissionCleanThrone, follows once
        // polishing is done.
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_LiesjeGeeftMissieTroon;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_PrinsesLiesje_GiveMissionCleanThrone_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
