/// <summary>
/// Places the actor at LionsDenSpawn in the GlobalNames.AquarieAbyss scene with
/// SBA_LionsDen_StartA1, and never reports readiness to advance.
/// </summary>
public class SBA_LionsDen_StartA1_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "LionsDenSpawn";
        Actor.State.CurrentBehaviour = "SBA_LionsDen_StartA1";
    }
}
