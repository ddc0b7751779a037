/*
 * Keeps Sibold in the village running the last engine part work behaviour, with no dialog to
 * click. The loader is ready once that behaviour has saved "madelastenginepart" in the actor
 * state. Sibold then moves to the loader that hands the player the molar wheel.
 */
using Lornevel.Story;
/// <summary>
/// Sets all properties that define that Sibold is making the last Part of the Engine
/// </summary>
public class SBQ_Sibold_MakingLastEnginePart_Loader : StoryBehaviourLoader
{
    #region Behaviours
    protected override bool ActiveInStory { get { return true; } }
    /// <summary>
    /// Set by the work behaviour after its 14-second wait and a successful save.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return Actor.State.GetBool("madelastenginepart"); } }

    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;

        psrActor.CurrentScene = GlobalNames.QuestieVillage;
        psrActor.SpawnPoint = "SiboldSpawn";

        // Names the behaviour class whose DoInit starts the timed work.
        psrActor.CurrentBehaviour = nameof(SBQ_Sibold_MakingLastEnginePart);
        psrActor.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Sibold_LastEnginePartReady_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
