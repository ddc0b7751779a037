/*
 * Keeps Sibold in the village running the gold leaf work behaviour, with no dialog to click. The
 * loader is ready once that behaviour has saved the "madegoldleaves" flag in the actor state, and
 * then Sibold moves on to the gold leaves ready loader.
 */
using Lornevel.Story;

/// <summary>
/// Sets all properties that define that Sibold is working on making the gold leaves
/// </summary>
public class SBQ_Sibold_MakingGoldLeaves_Loader : StoryBehaviourLoader
{
    #region Behaviours


    protected override bool ActiveInStory { get { return true; } }
    /// <summary>
    /// Reads the same flag that the work behaviour sets after its timed wait.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return Actor.State.GetBool("madegoldleaves"); } }
    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        // Names the behaviour class whose DoInit starts the work coroutine.
        psrActor.CurrentBehaviour = nameof(SBQ_Sibold_MakingGoldLeaves);
        psrActor.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_GoldLeavesReady_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
