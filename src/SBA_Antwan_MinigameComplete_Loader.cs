/// <summary>
/// Antwan's last stage. It is never ready to advance and keeps him at the beach spawn with no
/// behaviour.
/// </summary>
public class SBA_Antwan_MinigameComplete_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "AntwanBeachIdleLandSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
