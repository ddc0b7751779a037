/// <summary>
/// Loader van het karakter Monocle als hij in het verjaardagsfeest verschijnt.
/// </summary>
public class SBV_Monocle_OnParty_Loader : StoryBehaviourLoader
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
        Actor.State.SpawnPoint = "MonocleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = 1;
    }

    #endregion
}
