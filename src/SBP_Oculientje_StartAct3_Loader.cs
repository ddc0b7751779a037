using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for the Oculientje before first generated dialog in Act3.
/// Wait for quest RestoreTimeline to be assigned.
/// </summary>
public class SBP_Oculientje_StartAct3_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Oculientje moves to the dream lab as soon as RestoreTimeline is assigned, whether or not it
    /// is completed.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.PA3_RestoreTimeline);

    protected override string NextStoryStateLoader => "SBP_Oculientje_DreamLabWithMonocle_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "OculientjeSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
