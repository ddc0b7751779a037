/// <summary>
/// Final loader for the Wolf Raven rock: IsReadyForNextBehaviour is always false. While
/// SymbolHasBeenClicked is false, the rock is placed in Jangwa with the active behaviour.
/// Afterwards its scene, spawn and behaviour are cleared.
/// </summary>
public class SBP_SymbolRockWolfRaven_Active_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !SBP_SymbolRockWolfRaven_Active.SymbolHasBeenClicked;
        }
    }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "SymbolRockWolfRavenSpawn";
            Actor.State.CurrentBehaviour = "SBP_SymbolRockWolfRaven_Active";
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
