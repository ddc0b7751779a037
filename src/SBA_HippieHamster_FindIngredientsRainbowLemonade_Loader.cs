/// <summary>
/// Keeps the hamster idle at its bar spawn on Cosmic Mountain with no behaviour, and never reports
/// ready, so no loader follows it.
/// </summary>
public class SBA_HippieHamster_FindIngredientsRainbowLemonade_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
