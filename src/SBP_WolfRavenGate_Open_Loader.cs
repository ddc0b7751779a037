/// <summary>
/// Final gate state: places the open gate in Jangwa with no behaviour and never advances.
/// </summary>
public class SBP_WolfRavenGate_Open_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "WolfRavenGateOpenSpawn";
        this.Actor.State.CurrentBehaviour = string.Empty;
    }
}
