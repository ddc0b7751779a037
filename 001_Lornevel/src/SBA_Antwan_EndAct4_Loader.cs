using Lornevel.Story;

/// <summary>
/// Antwan idles on the beach until the act is exactly 5.
/// </summary>
public class SBA_Antwan_EndAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_Antwan_StartAct5_Loader).Name; } }
    /// <summary>
    /// Equality, not at least: this returns false for any act other than 5.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct == 5; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "AntwanMQBeachIdleLandSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
