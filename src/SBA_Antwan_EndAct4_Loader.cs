using Lornevel.Story;

/// <summary>
/// Antwan idles on the beach until act 5.
/// </summary>
public class SBA_Antwan_EndAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_Antwan_StartAct5_Loader).Name; } }
    /// <summary>
    /// At least act 5, so a later act counts as ready too.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 5; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "AntwanMQBeachIdleLandSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
