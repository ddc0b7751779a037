using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for MonocleMech before the first generated dialog in Act3.
/// Wait for quest RestoreTimeline to be assigned.
/// </summary>
public class SBP_Monocle_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.PA3_RestoreTimeline);

    /// <summary>
    /// Unlike most loaders, the next loader is named with nameof, so renaming the class keeps the
    /// link.
    /// </summary>
    protected override string NextStoryStateLoader => nameof(SBP_Monocle_MakesAPBMorten_Loader);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "MonocleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
