/// <summary>
/// Loader van het karakter Melvin als zij in het verjaardagsfeest verschijnt.
/// </summary>
public class SBV_Melvin_OnParty_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    /// <summary>
    /// Final party state.
    /// </summary>
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCoffeeRoom;
        Actor.State.SpawnPoint = "MelvinSpawn";
        // The Melvin, Milo and Morag party loaders set this behaviour instead of a oneliner group.
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }

    #endregion
}
