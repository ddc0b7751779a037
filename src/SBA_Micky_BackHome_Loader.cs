/// <summary>
/// Micky's last loader clears his scene, spawn point and behaviour, names no next loader and never
/// reports ready, so his chain stops here.
/// </summary>
public class SBA_Micky_BackHome_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
