/// <summary>
/// Final loader for the Rainbow Serpent rock, so it never advances. While SymbolHasBeenClicked is
/// false, it places the rock in Jangwa with the active behaviour. After the click, it clears scene,
/// spawn and behaviour.
/// </summary>
public class SBP_SymbolRockRainbowSerpent_Active_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    protected override bool ActiveInStory
    {
        get { return !SBP_SymbolRockRainbowSerpent_Active.SymbolHasBeenClicked; }
    }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "SymbolRockRainbowSerpentSpawn";
            Actor.State.CurrentBehaviour = "SBP_SymbolRockRainbowSerpent_Active";
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
